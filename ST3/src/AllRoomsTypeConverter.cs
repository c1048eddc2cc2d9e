/*
 * Supplies the dropdown for a string property: the room names of the current area, read afresh
 * each time the list opens. Returning true from both overrides shows a list and limits the choice
 * to its entries.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ST3
{
    // For dropdown of all room names (for WarpRoom property).
    public class AllRoomsTypeConverter : StringConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> strings = new List<string>();
            // The empty first entry lets the property return to the empty string it starts as.
            strings.Add("");
            foreach (Room r in Game.areas[Game.currentArea].rooms)
            {
                strings.Add(r.roomName);
            }
            return new TypeConverter.StandardValuesCollection(strings);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
    }
}

/*
 * Builds the magic item list: one each of six item types, each with its own sprite. The dungeon
 * renderer searches this list by itemType to find and run the item being used.
 */
using System.Collections.Generic;
using Tao.OpenGl;

namespace ST3
{
	public class MagicItems
	{
		public System.Collections.Generic.List<Item> magicItemList = new System.Collections.Generic.List<Item>();

		public MagicItems()
		{
			// Every item is created at the same point (-1000, -1000), and nothing in this class
			// moves them.
			magicItemList.Add(new RedPotionItem(new PointF(-1000, -1000), TextureValue.wall_upper_left,
				 SpriteValue.red_potion));

			magicItemList.Add(new RodOfSightItem(new PointF(-1000, -1000), TextureValue.wall_lower_left_corner,
				 SpriteValue.rodOfSight));

			magicItemList.Add(new TryYourLuckSignItem(new PointF(-1000, -1000), TextureValue.wall_left,
				 SpriteValue.tryYourLuckSign));

			magicItemList.Add(new AnkletItem(new PointF(-1000, -1000), TextureValue.wall_upper_right,
				 SpriteValue.anklet));

			magicItemList.Add(new VitaminXItem(new PointF(-1000, -1000), TextureValue.wall_right,
				 SpriteValue.vitaminX));

			magicItemList.Add(new LanternItem(new PointF(-1000, -1000), TextureValue.wall_lower_right_corner,
				 SpriteValue.lantern));
		}
	}
}

/*
 * Keeps one room's item list and passes select, draw and reset on to each item. Draw skips items
 * that are retrieved or not flagged to draw. Reset removes heart and star pickups and resets the
 * rest.
 */
using System.Collections.Generic;
using Tao.OpenGl;

namespace ST3
{   
	public class Items
	{
		public System.Collections.Generic.List<Item> itemList = new System.Collections.Generic.List<Item>();

		public void select()
		{
			for (int i = 0; i < itemList.Count; i++)
			{
				itemList[i].select();
			}
		}

		public void draw()
		{
			for (int i = 0; i < itemList.Count; i++)
			{
				if (!itemList[i].retrieved && itemList[i].drawItem)
				{
					itemList[i].draw();
				}
			}
		}

		public void reset()
		{
			for (int i = 0; i < itemList.Count; i++)
			{
				if (itemList[i] is HeartSingleItem || itemList[i] is StarItem)
				{ 
					itemList.RemoveAt(i);
					// Step back so the item that shifted into slot i is still visited.
					i--;
				}
				else
				{
					itemList[i].reset();
				}
			}
		}
	}
}

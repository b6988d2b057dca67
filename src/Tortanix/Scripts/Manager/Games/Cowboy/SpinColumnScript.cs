/*
 * Init attaches and initialises a SpinItemScript on each of the seven children named "1" to "7"
 * under this column's ItemBlur object.
 */
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
	public class SpinColumnScript : MonoBehaviour
	{
		GameObject items;
		readonly SpinItemScript[] item = new SpinItemScript[7];

		public void Init()
		{
			items = transform.Find("ItemBlur").gameObject;

			for (int i = 0; i < 7; i++)
			{
				item[i] = items.transform.Find((i + 1).ToString()).gameObject.AddComponent<SpinItemScript>(); 
				item[i].Init();
			}
		}
	}
}

/*
 * Fills a store tile from its product's data. The tile's name sorts it by type, then by its place in
 * the list ("1-003_<ProductID>": 1 songs, 2 stories, 3 games), and keeps the product id after "_";
 * its "Name" and "Price" labels show the product.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StorelItemAttacher : MonoBehaviour
{
	public GameObject Item;
	public Dictionary<string, object> ItemMap;
	public int Counter;

	public string ProductID { get { return Field("ProductID"); } }
	public string ProductName { get { return Field("ProductName"); } }
	public string ItemType { get { return Field("ItemType"); } }
	public string ItemID { get { return Field("ItemID"); } }
	public string ItemIDList { get { return Field("ItemIDList"); } }
	public string UCoinPrice { get { return Field("UCoinPrice"); } }
	public string StartPrice { get { return Field("StartPrice"); } }
	public bool IsPackage { get { return Convert.ToBoolean(ItemMap["IsPackage"]); } }

	// What the product costs: coins if it has a coin price, else star points.
	public string PriceText {
		get { return UCoinPrice != "0" ? UCoinPrice + "优币" : StartPrice + "星点"; }
	}

	string Field(string key)
	{
		return ItemMap[key].ToString();
	}

	public void Attach()
	{
		int type = Array.IndexOf(new[] { "song", "story", "game" }, ItemType) + 1;
		Item.name = string.Format("{0}-{1:D3}_{2}", type, Counter, ProductID);
		SetLabel("Name", ProductName);
		SetLabel("Price", PriceText);
	}

	void SetLabel(string child, string text)
	{
		Transform label = Item.transform.FindChild(child);
		if (label != null) {
			label.GetComponent<UILabel>().text = text;
		}
	}
}

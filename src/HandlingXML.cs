using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the game's XML resources: the texts (EN_DR) and the bike data (Cars).
/// </summary>
public class HandlingXML {

	public const string CARS_FILE = "Cars";

	/// <summary>
	/// One entry per bike, in index order.
	/// </summary>
	public List<RepCar> carReps = new List<RepCar>();

	public HandlingXML() {
		foreach (XmlNode node in Load(CARS_FILE).SelectNodes("car")) {
			RepCar rep = new RepCar();
			rep.price = int.Parse(node.Attributes["price"].Value);
			rep.priceRP = int.Parse(node.Attributes["price_rp"].Value);
			rep.base_top_speed = int.Parse(node.Attributes["base_top_speed"].Value);
			XmlNodeList upgrades = node.SelectNodes("upgrade");
			for (int i = 0; i < upgrades.Count && i < rep.upgradePrices.Length; i++) {
				rep.upgradePrices[i] = int.Parse(upgrades[i].Attributes["price"].Value);
				rep.upgradePricesRP[i] = int.Parse(upgrades[i].Attributes["price_rp"].Value);
			}
			carReps.Add(rep);
		}
	}

	/// <summary>
	/// The texts of the entries at path (for example "main/messages") below the root of the
	/// resource file, in file order.
	/// </summary>
	public static List<string> ReadFromResources(string file, string path) {
		List<string> items = new List<string>();
		foreach (XmlNode node in Load(file).SelectNodes(path)) {
			items.Add(node.InnerText);
		}
		return items;
	}

	static XmlElement Load(string file) {
		TextAsset asset = Resources.Load(file) as TextAsset;
		if (asset == null) {
			throw new System.IO.FileNotFoundException("Resource not found: " + file);
		}
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(asset.text);
		return doc.DocumentElement;
	}
}

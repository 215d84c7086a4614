/*
 * Gives an empty discount list for either flag through one shared instance.
 */
using System.Collections.Generic;

public class Config {
	public class DiscountItem {
		public int price;
	}
	public static Config Instance = new Config();

	public List<DiscountItem> GetDiscountJson (bool isFirst) {
		return new List<DiscountItem>();
	}
}

/// <summary>
/// Static prices and ruby counts for five packs plus one unlock price, all zero until assigned.
/// </summary>
public class ShopItemAssets {
	public static int PRICE_RUBY_PACK_1, PRICE_RUBY_PACK_2, PRICE_RUBY_PACK_3, PRICE_RUBY_PACK_4, PRICE_RUBY_PACK_5;
	public static int RUBY_NUM_RUBY_PACK_1, RUBY_NUM_RUBY_PACK_2, RUBY_NUM_RUBY_PACK_3, RUBY_NUM_RUBY_PACK_4, RUBY_NUM_RUBY_PACK_5;
	public static int UnlockAllBallPrice;
}

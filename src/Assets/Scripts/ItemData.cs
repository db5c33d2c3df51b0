/// <summary>
/// Holds a store item whose IapId names the product to price.
/// </summary>
public class ItemData
{
		public StoreItem StoreItem;
}

public class StoreItem
{
		public string IapId;
}

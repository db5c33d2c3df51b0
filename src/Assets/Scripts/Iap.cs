namespace Iap
{
		public struct Transaction
		{
				public string Id; // the store item's IapId

				public string ProductId
				{
						get
						{
								// Id "coins01" gives the product id that PayTests charges as 31.
								return "com.zalnoro.flightpilot." + Id;
						}
				}
		}
}

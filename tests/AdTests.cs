using Xunit;

public class AdTests
{
	[Fact]
	public void StartUpInitsTheBridgesAndRegistersTheCallbacks()
	{
		Assert.Contains("+++--- name: com.adunion.AdBridge_com.adunion.PayBridge", Game.StartLog);
		Assert.Contains("AdBridge init", Game.StartLog);
		Assert.Contains("PayBridge onCreate", Game.StartLog);
		Assert.Contains("AdBridge setHandleName AdVedioCallBack", Game.StartLog);
		Assert.Contains("PayBridge setHandleName PayCallback", Game.StartLog);
		Assert.NotNull(AdVedioCallBack.Instance);
		Assert.NotNull(AdPayCallback.Instance);
	}
}

using UnityEngine;
using Xunit;

public class NpcTests : Scene
{
	[Fact]
	public void Shop_sells_and_buys_gold_on_its_shop_page_and_ignores_Fire1_while_open()
	{
		Host.Point("Matoran_Shopkeeper");
		Assert.Equal(Color.green, Get<Renderer>("Matoran_Shopkeeper").material.color);
		Host.Click("Matoran_Shopkeeper");
		GUIText text = Get<GUIText>("Shop_Text");
		Assert.Equal("Welcome.", text.text);
		Assert.True(Get<GUITexture>("Shop_Portrait_0").enabled);
		Press("Fire1");
		Assert.Equal("Buy or sell?", text.text);
		Player_Controller player = Get<Player_Controller>("Player_Character");
		Host.ClickScreen(300, 75);
		Assert.Equal(5, player.gold);
		Host.ClickScreen(300, 125);
		Assert.Equal(4, player.gold);
		Press("Fire1");
		Assert.Equal("Buy or sell?", text.text);
		Host.ClickScreen(300, 175);
		Host.Frame();
		Assert.Equal("Come again.", text.text);
		Press("Fire1");
		Assert.Equal("", text.text);
		Assert.False(Get<GUITexture>("Shop_Portrait_2").enabled);
		Host.Point(null);
		Assert.Equal(Color.black, Get<Renderer>("Matoran_Shopkeeper").material.color);
	}
}

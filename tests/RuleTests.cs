// The rules that the jobs rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
	static Queue<string> Moves(string moves)
	{
		// Each character becomes one move, so "10101000" is eight moves.
		return new Queue<string>(moves.Select(c => c.ToString()));
	}

	[Fact]
	public void PatternMatchesAtHalfTempoAndRejectsAMoveBetweenKeptSlots()
	{
		PatternMatcher matcher = new PatternMatcher();
		// At half tempo only every other move counts: positions 0, 2, 4 and 6 give 1, 1, 1, 0,
		// matching "1110"; "10111000" keeps the same slots but fails because of the move at
		// position 3, between them.
		Assert.True(matcher.IsAMatch("1110", Moves("10101000")));
		Assert.False(matcher.IsAMatch("1110", Moves("10111000")));
	}

	[Fact]
	public void BarShowsThreeQuartersAtExactly70PercentAndLowAtExactly30()
	{
		Game.Load("Main");
		BarUI bar = Game.Get<BarUI>("HungerBar");
		// 700 of 1000 is exactly 0.7 and 300 of 1000 exactly 0.3, the two edges under test.
		bar.SetValue(700, 1000);
		Assert.Equal("threeQuarters", Game.Get<Image>("HungerBar").sprite.name);
		bar.SetValue(300, 1000);
		Assert.Equal("low", Game.Get<Image>("HungerBar").sprite.name);
	}

	[Fact]
	public void StrikesKeepHealthWithinZeroAndMax()
	{
		Game.Load("Main");
		PlayerHunger hunger = Game.Get<PlayerHunger>("Player");
		// Deltas far past either end should leave the bar at exactly 1 and exactly 0.
		hunger.ChangeHealthByDelta(5000);
		Assert.Equal(1, Game.Get<Image>("HungerBar").fillAmount);
		hunger.ChangeHealthByDelta(-5000);
		Assert.Equal(0, Game.Get<Image>("HungerBar").fillAmount);
	}

	[Fact]
	public void AttackWindowClosesAfterItsSpanAndANewApproachGetsAFullOne()
	{
		Game.Load("Main");
		Game.Run(0.02f);
		GameObject spider = Game.Spider;
		spider.GetComponent<MoveToPlayer>().defaultSpeed = 0;
		spider.transform.position = new Vector3(0, 0, 0);
		// In on the first frame, out on the 26th.
		Game.Run(0.52f);
		Assert.False(spider.GetComponent<BadSpider>().ReceivesAttack());
		// In again on the next frame and still in 23 frames later.
		Game.Run(0.48f);
		Assert.True(spider.GetComponent<BadSpider>().ReceivesAttack());
	}

	[Fact]
	public void FoodNeverLandsTwiceInARowOnTheSamePoint()
	{
		Game.Load("Main");
		string last = null;
		for (int i = 0; i < 20; i++)
		{
			// Spawn is called directly; new objects are appended to the scene list, so the last
			// Food is the one just made.
			Game.Get<ObjectSpawner2>("FoodSpawner").Spawn();
			string point = Host.Objects.Last(o => o.name == "Food").transform.position.ToString();
			Assert.NotEqual(last, point);
			last = point;
		}
	}

	[Fact]
	public void PreyIsFoundByTheAbsolutePeakWithinHalfAUnit()
	{
		// Absolute peaks of 2.5 and 3.5 count as the Fly, while 2.4 and 3.6 give no prey.
		Assert.Equal("Fly", PreyHelper.GetPreyBeingImitated(-2.5f).Name);
		Assert.Equal("Fly", PreyHelper.GetPreyBeingImitated(3.5f).Name);
		Assert.Null(PreyHelper.GetPreyBeingImitated(2.4f));
		Assert.Null(PreyHelper.GetPreyBeingImitated(-3.6f));
	}
}

// One test for each job in JOBS.md, on the scenes that example/ builds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	[Fact]
	public void CallImitationMatchesTheMovesAndEscapeQuits()
	{
		Game.Load("Main");
		ImitatorController imitator = Game.Get<ImitatorController>("Player");
		// Imitate steps 80 frames, 1.6 s; one boing is expected for each of the three mouse moves,
		// along with one match.
		Game.Imitate();
		Assert.Equal(3, Game.Count("sound: boing"));
		Assert.Equal(1, Game.Count("It's a match!!!"));
		Assert.Equal(1, Game.Count("CurrentPattern: "));
		Assert.Equal(0.3f, Game.Get<LineRenderer>("Wave").startWidth);
		Assert.True(imitator.IsImitating);
		// After 25 still frames the imitation should be over; escape held down on one more frame
		// should quit.
		Game.Run(0.5f);
		Assert.False(imitator.IsImitating);
		Game.Run(0.02f, 0, "escape");
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void WaveBurstSlidesAlongAndHighlightLastsItsFrames()
	{
		Game.Load("Main");
		Game.Run(0.02f, 0, "fire1");
		Game.Run(0.02f);
		LineRenderer line = Game.Get<LineRenderer>("Wave");
		List<float> heights = line.Positions.Select(p => p.z).ToList();
		Assert.Equal(200, heights.Count);
		Assert.Equal(29.75f, line.Positions.Max(p => p.x));
		Assert.InRange(heights.Max(), 0.95f, 1f);
		int peak = heights.IndexOf(heights.Max());
		Game.Run(0.1f);
		heights = line.Positions.Select(p => p.z).ToList();
		// Run(0.1f) is 5 frames and the peak should sit 10 points lower, so the burst slides two
		// points a frame.
		Assert.Equal(peak - 10, heights.IndexOf(heights.Max()));

		Game.Get<WaveLineRenderer>("Wave").HighlightWave();
		// 0.38 s is 19 frames: the highlight should hold endWidth at 0.3 through them and end on
		// the 20th.
		Game.Run(0.38f);
		Assert.Equal(0.3f, line.endWidth);
		Game.Run(0.02f);
		Assert.Equal(0.1f, line.endWidth);
	}

	[Fact]
	public void SpiderWalksToTheFlyAndRunsToTheImitatingPlayer()
	{
		Game.Load("Main");
		Game.Run(1);
		Vector3 fly = GameObject.Find("Fly").transform.position;
		// Clones appear at (1, 0, -2); after 50 frames the spider should be 0.5 units nearer the
		// fly than that start.
		Assert.Equal(Vector3.Distance(new Vector3(1, 0, -2), fly) - 0.5f, Vector3.Distance(Game.Spider.transform.position, fly), 0.001);
		Game.Imitate();
		Game.Run(0.5f);
		Assert.InRange(Vector3.Distance(Game.Spider.transform.position, new Vector3(0, 0, 0)), 0, 0.1f);
	}

	[Fact]
	public void SpaceChompsTheNearSpiderAndAMissCostsHealth()
	{
		Game.Load("Main");
		Image bar = Game.Get<Image>("HungerBar");
		Game.Run(0.02f, 0, "space");
		// The bar drains 0.0009 a frame (50 frames give 1 - 0.045 = 0.955 in the hunger test), so
		// this first-frame miss should cost 0.2.
		Assert.Equal(0.8f - 0.0009f, bar.fillAmount, 0.0001);
		Game.Imitate();
		Game.Run(0.5f);
		float before = bar.fillAmount;
		Game.Run(0.02f, 0, "space");
		// With the spider run to the player, a chomp should instead add 0.1.
		Assert.Equal(before + 0.1f - 0.0009f, bar.fillAmount, 0.0001);
		Assert.Equal(2, Game.Count("sound: chomp"));
		Assert.Equal(1, Game.Count("new spider"));
	}

	[Fact]
	public void OneBadSpiderFromTheFirstFrameAndANewOneAfterItsDeath()
	{
		Game.Load("Main");
		Game.Run(0.02f);
		GameObject first = Game.Spider;
		first.transform.position = new Vector3(0, 0, 0);
		Game.Run(0.02f);
		// Placed on the player, the spider should be attackable a frame later, be gone a frame
		// after that, and leave one replacement from the same point.
		Assert.True(first.GetComponent<BadSpider>().ReceivesAttack());
		Game.Run(0.02f);
		Assert.False(first);
		Assert.Single(Host.Objects, o => o.tag == "BadSpider");
		Assert.Equal(2, Game.Count("instantiated: BadSpider at (1.00, 0.00, -2.00)"));
	}

	[Fact]
	public void HungerDrainsTheBarToGameOverAndSpaceRestartsThreeSecondsLater()
	{
		Game.Load("Main");
		Image bar = Game.Get<Image>("HungerBar");
		Game.Run(1);
		Assert.Equal(0.955f, bar.fillAmount, 0.0001);
		List<string> sprites = new List<string>();
		// At 0.045 a second the bar empties about 21.2 s after this, within the 23 runs; each new
		// sprite is recorded once.
		for (int second = 1; second <= 23; second++)
		{
			Game.Run(1);
			if (sprites.LastOrDefault() != bar.sprite.name)
			{
				sprites.Add(bar.sprite.name);
			}
			if (Game.Get<PlayerHunger>("Player").GameOver)
			{
				break;
			}
		}
		Assert.Equal(new[] { "full", "threeQuarters", "half", "low" }, sprites);
		Assert.Equal(1, Game.Count("sound: death"));
		Assert.Equal(1, Game.Count("animator: isGameOver = True"));
		// This first space falls within a second of game over and should not restart; the one 10
		// frames on comes more than 3 s after it and should.
		Game.Run(2.9f, 0, "space");
		Assert.Equal(1, Game.Count("scene: Main"));
		Game.Run(0.2f);
		Game.Run(0.02f, 0, "space");
		Assert.Equal(2, Game.Count("scene: Main"));
	}

	[Fact]
	public void CallBeatsOneSecondAfterStartThenEveryFourSecondsUntilGameOver()
	{
		Game.Load("Main");
		// 49 frames reach 0.98 s with no beat; three vibrates are expected by 1.48 s and three
		// more over the next 4 s.
		Game.Run(0.98f);
		Assert.Equal(0, Game.Count("sound: vibrate"));
		Game.Run(0.5f);
		Assert.Equal(3, Game.Count("sound: vibrate"));
		Game.Run(4);
		Assert.Equal(6, Game.Count("sound: vibrate"));
		Game.Get<PlayerHunger>("Player").ChangeHealthByDelta(-1000);
		Game.Run(4);
		Assert.Equal(6, Game.Count("sound: vibrate"));
	}

	[Fact]
	public void NarrationPlaysInOrderAndNSkipsAroundToTheFirst()
	{
		Game.Load("Main");
		Game.Run(0.02f);
		Game.Run(0.02f, 0, "n");
		Game.Run(0.02f, 0, "n");
		Assert.Equal(new[] { "sound: narration1", "sound: narration2", "sound: narration1" }, Game.Lines().Where(l => l.StartsWith("sound: narration")));
	}

	[Fact]
	public void TitleShowsOptionsASecondAfterTheMouseMovesThenCreditsAndStart()
	{
		Game.Load("Title");
		Game.Run(0.4f, 1);
		Game.Run(0.9f);
		// 20 moving frames and then 45 still ones reach 1.3 s with no options shown; 5 frames
		// more, at 1.4 s, should show them.
		Assert.Equal(0, Game.Count("animation: ShowOptions"));
		Game.Run(0.1f);
		Assert.NotEqual(0, Game.Count("animation: ShowOptions"));
		Game.Run(0.02f, 0, "c");
		Assert.Equal(1, Game.Count("animation: CreditsSelected"));
		Game.Run(0.02f, 0, "space");
		Assert.Equal(1, Game.Count("animation: HideCredits"));
		Assert.Equal("Title", Host.Scene);
		Game.Run(0.02f, 0, "space");
		Assert.Equal("Main", Host.Scene);
	}

	[Fact]
	public void SpidersSpawnAtTheSpawnerTwoToFiveSecondsApart()
	{
		Game.Load("Main");
		float last = Time.time;
		int spawns = 0;
		// 1500 frames is 30 s; gaps of 2 to 5 s, widened by a frame of rounding, allow 6 to 15
		// spawns.
		for (int frame = 0; frame < 1500; frame++)
		{
			Game.Run(0.02f);
			if (Host.Objects.Count(o => o.name == "Spider") > spawns)
			{
				Assert.InRange(Time.time - last, 1.99f, 5.03f);
				last = Time.time;
				spawns++;
			}
		}
		Assert.InRange(spawns, 6, 15);
		Assert.Equal(spawns, Game.Count("instantiated: Spider at (-4.00, 0.00, 2.00)"));
	}

	[Fact]
	public void OneFoodAtASpawnPointAfterTimeBetweenSpawns()
	{
		Game.Load("Main");
		Game.Run(1.96f);
		Assert.DoesNotContain(Host.Objects, o => o.name == "Food");
		Game.Run(5);
		GameObject food = Assert.Single(Host.Objects, o => o.name == "Food");
		Assert.Contains(Host.Objects, o => o.name == "FoodPoint" && o.transform.position.ToString() == food.transform.position.ToString());
	}

	[Fact]
	public void WavePeakOfABigBurstImitatesTheFly()
	{
		Game.Load("Main");
		Game.Get<WaveLineRenderer>("Wave").bigWaveAmplitude = 3;
		Game.Run(0.02f, 0, "fire1");
		Game.Run(0.02f);
		Assert.Equal("Fly", PreyHelper.GetPreyBeingImitated(Game.Get<LineRenderer>("Wave").Positions.Max(p => p.z)).Name);
	}

	[Fact]
	public void DeathComesWaitTimeAfterTheSpiderIsWithinReach()
	{
		Game.Load("Main");
		Game.Get<time_window>("Player").wait_time = 1;
		// With wait_time 1 the death line is expected between frames 50 and 52, and it is not the
		// hunger game over.
		Game.Run(0.98f);
		Assert.Equal(0, Game.Count("I'm dead"));
		Game.Run(0.06f);
		Assert.NotEqual(0, Game.Count("I'm dead"));
		Assert.False(Game.Get<PlayerHunger>("Player").GameOver);
	}
}

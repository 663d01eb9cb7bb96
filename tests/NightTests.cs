/*
 * Drives ShitlerNightPlayer by sending Update by hand, then checks the current clip, the stop
 * icons, the renderer alphas and the console output. xUnit builds a new instance for each test, so
 * the field scene has zero-length clips, which end at once and let each Update move on to the next
 * clip. SameButtonStops rebuilds the scene with 60-second clips so that a clip is still playing
 * when the same button is pressed again.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NightTests {
	ShitlerNightPlayer night = Player.BuildScene(0);
	StringWriter output = new StringWriter();

	[Theory]
	[InlineData(0, " s_INTRO s_EYECOUNT s_CLOSE b_ENDCAP")]
	[InlineData(1, " b_INTRO b_EYECOUNT b_HITLER b_CLOSE b_HITLERHOLE b_ENDCAP")]
	[InlineData(2, " b_INTRO l_EYECOUNT b_HITLER b_CLOSE b_HITLERHOLE b_ENDCAP")]
	public void NightOrder(int size, string order) {
		Image[] icons = { night.stopImage56, night.stopImage78, night.stopImage910 };
		night.GoPlayGo(size);
		string played = "";
		while (played.Length < order.Length) {
			night.gameObject.SendMessage("Update");
			Assert.True(icons[size].enabled);
			// Trims the 1 or 2 that BuildScene appends to names in clip arrays, so b_INTRO2 reads
			// as b_INTRO.
			played += " " + night.GetComponent<AudioSource>().clip.name.TrimEnd('1', '2');
		}
		// After the last clip, one more Update must turn the stop icon for this size off.
		night.gameObject.SendMessage("Update");
		Assert.Equal(order, played);
		Assert.DoesNotContain(icons, i => i.enabled);
	}

	[Fact]
	public void SameButtonStops() {
		night = Player.BuildScene(60);
		night.GoPlayGo(1);
		night.gameObject.SendMessage("Update");
		night.GoPlayGo(1);
		night.gameObject.SendMessage("Update");
		Assert.False(night.GetComponent<AudioSource>().isPlaying);
		Assert.False(night.stopImage78.enabled);
	}

	[Fact]
	public void OpensVideoAndShop() {
		Console.SetOut(output);
		night.GoPlayGo(3);
		night.GoPlayGo(4);
		Assert.Equal("opens " + night.videoURL + "\nopens " + night.buyURL + "\n", output.ToString());
	}

	[Fact]
	public void BackgroundFadesIn() {
		CanvasRenderer[] parts = { night.bg1Rend, night.bg2Rend, night.buybtnRend };
		Assert.All(parts, p => Assert.Equal(0, p.GetColor().a));
		for (int i = 0; i < 25; i++)
			night.gameObject.SendMessage("Update");
		Assert.All(parts, p => Assert.Equal(1, p.GetColor().a, 0.1));
	}

	[Fact]
	public void PicksByWeight() {
		for (int i = 0; i < 9; i++) {
			night.PlayRandomFrom(night.b_INTRO, new int[] { 0, 1 });
			Assert.Equal("b_INTRO2", night.GetComponent<AudioSource>().clip.name);
		}
		night.b_HITLER_freq = new int[0];
		Console.SetOut(output);
		night.GoPlayGo(1);
		for (int i = 0; i < 4; i++)
			night.gameObject.SendMessage("Update");
		// With b_HITLER's weights empty, the night must log an ERROR line and go straight on to
		// b_CLOSE, because the dot does not match a newline.
		Assert.Matches("ERROR.*\nplays b_CLOSE", output.ToString());
	}
}

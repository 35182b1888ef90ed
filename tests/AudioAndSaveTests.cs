/*
 * Checks the music and sound settings and the save round trip through the example scene. Each test
 * starts a fresh scene with Host, drives it with script lines, and reads the results from the
 * jukebox, the sources on its object and PlayerMain. Host.start(true) keeps PlayerPrefs.json, so a
 * second start plays a restart that loads what the first run saved.
 */
using Audio;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

public class AudioAndSaveTests {
	[Fact]
	public void aNewMusicTrackCrossFadesInOverTheOld() {
		Host.start();
		AudioSource town = Jukebox.REF.currentlyPlaying;
		Assert.True(town.isPlaying);
		Assert.Equal("Town", town.clip.name);
		Host.run("set Music audioFilename Battle", "send Music Play", "wait 1");
		Assert.Equal("Battle", Jukebox.REF.fadingIn.clip.name);
		// One second into the switch, the old track is expected near half volume: a cross-fade
		// rather than a cut.
		Assert.InRange(town.volume, 0.4f, 0.6f);
		Host.run("wait 2");
		// The stub's == treats a destroyed object as null while the C# object still exists, so
		// this checks that the old source was destroyed; Assert.Null would compare the bare
		// reference and fail.
		Assert.True(town == null);
		Assert.Equal("Battle", Jukebox.REF.currentlyPlaying.clip.name);
		Assert.Single(Jukebox.REF.gameObject.GetComponents<AudioSource>());
	}

	[Fact]
	public void aRepeatRequestForThePlayingTrackIsIgnored() {
		Host.start();
		AudioSource town = Jukebox.REF.currentlyPlaying;
		Host.run("send Music Play", "wait 0.1");
		Assert.Same(town, Jukebox.REF.currentlyPlaying);
		Assert.Single(Jukebox.REF.gameObject.GetComponents<AudioSource>());
	}

	[Fact]
	public void musicSwitchedOffStopsAndOnResumesTheLastTrack() {
		Host.start();
		Host.run("set SaveGameUtils musicOn false", "send Jukebox checkShouldPlay", "wait 0.02");
		Assert.Empty(Jukebox.REF.gameObject.GetComponents<AudioSource>());
		Host.run("set SaveGameUtils musicOn true", "send Jukebox checkShouldPlay");
		Assert.True(Jukebox.REF.isPlaying);
		Assert.Equal("Town", Jukebox.REF.currentlyPlaying.clip.name);
	}

	[Fact]
	public void aSoundEffectPlaysOnWakeAndOnPlay() {
		Host.start();
		AudioSource click = Host.find<AudioSource>("Sound");
		Assert.True(click.isPlaying);
		Assert.Equal("Click", click.clip.name);
		click.Stop();
		Host.run("send Sound Play");
		Assert.True(click.isPlaying);
	}

	[Fact]
	public void soundsSavedOffBuildNoSourceAtTheNextStart() {
		Host.start();
		Host.run("set SaveGameUtils soundsOn false");
		Host.start(true);
		Assert.False(AudioManager.SoundEffects);
		Host.run("set SaveGameUtils soundsOn true", "send Sound Play");
		// find gives null when the Sound object has no AudioSource, so turning sounds on mid-run
		// does not rebuild the source that was skipped at start.
		Assert.Null(Host.find<AudioSource>("Sound"));
	}

	[Fact]
	public void theNextStartRestoresSettingsPlayerItemsAndQuests() {
		Host.start();
		PlayerMain.REF.changeSoftCurrency(40);
		PlayerMain.REF.changeHardCurrency(3);
		PlayerMain.REF.addToInventory("Potion|Berry|Potion");
		Host.run("set SaveGameUtils musicOn false", "set QuestDebug questName Find the Egg",
			"set QuestDebug questStatus active", "send QuestDebug SetQuestStatus");
		Host.start(true);
		Assert.False(AudioManager.Music);
		Assert.False(Jukebox.REF.isPlaying);
		Assert.Equal(40, PlayerMain.REF.softCurrency);
		Assert.Equal(3, PlayerMain.REF.hardCurrency);
		Assert.Equal(2, PlayerMain.REF.amountOwned(Items.ItemLibrary.REF.getItemFromName("Potion")));
		Assert.Equal(1, PlayerMain.REF.amountOwned(Items.ItemLibrary.REF.getItemFromName("Berry")));
		Assert.True(QuestLog.IsQuestActive("Find_the_Egg"));
	}
}

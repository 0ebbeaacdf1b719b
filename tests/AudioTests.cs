/*
 * Drives the audio system through the start scene's proxy and its ManagerAudio, checking mixer
 * levels, which sources play, cross-fades and pooled sources after a set number of frames. Every
 * test but ClipsOnPlayerObjects builds its scene with StartAudio, which clears the Crashlytics
 * messages and runs one frame, so later asserts see a started proxy. Time passes only through
 * Host.Frame and Host.Frames. The asserted fade volumes fit a frame of one thirtieth of a second,
 * so 31 frames is just over one second.
 */
using System.Collections.Generic;
using System.Linq;
using Audio.ManagerAudio;
using Firebase.Crashlytics;
using UnityEngine;
using Xunit;

public class AudioTests : World
{
    /// <summary>
    /// Mixer parameters in the order the level asserts list their values: UI, gameplay and ambient
    /// effects, music, then the car channel.
    /// </summary>
    private static readonly string[] Parameters = { "FxUI", "FxGameplay", "FxAmbient", "Music", "CarFx" };

    // The start scene's audio, its first frame run (the proxy starts there).
    private static ManagerAudio StartAudio(System.Action<VolumeConfiguration> configure = null)
    {
        // Cleared first so a test that asserts the exact message list sees only its own messages.
        Crashlytics.Messages.Clear();
        StartScene.Create();
        ManagerAudio manager = BriteTiaProxy.Instance.managerAudioInstance;
        // Applied before the first frame so the proxy starts with these settings already in the
        // configuration.
        configure?.Invoke(manager.volumeConfiguration);
        Host.Frame();
        return manager;
    }

    private static float Level(ManagerAudio manager, string parameter)
    {
        // Asserting the lookup makes an unknown parameter name fail the test instead of reading as
        // 0.
        Assert.True(manager.masterAudioMixer.GetFloat(parameter, out float value));
        return value;
    }

    /// <summary>
    /// Each clip has seconds × 1000 samples at 1000 Hz, so its length is the given seconds: 2 s
    /// gives 2000 samples. The trailing index keeps the names apart.
    /// </summary>
    private static AudioClip[] Clips(string name, float seconds, int count) =>
        Enumerable.Range(0, count).Select(i => AudioClip.Create(name + i, (int)(seconds * 1000), 1, 1000, false)).ToArray();

    /// <summary>
    /// The controller's own audioSource is left out, so only the pooled sources under it are
    /// counted.
    /// </summary>
    private static List<AudioSource> Playing(BriteTiaController controller) =>
        controller.GetComponentsInChildren<AudioSource>().Where(s => s != controller.audioSource && s.isPlaying).ToList();

    [Fact]
    public void StartWritesEveryChannelClampedAndPlaysTheMenuTheme()
    {
        // The car level above the range is the one every channel comes back to; gameplay FX are off.
        ManagerAudio manager = StartAudio(c => { c.sound = 5f; c.fx_ui = -120f; c.fx_gameplay_value = false; });

        // Sound 5 is written as 0 on every enabled channel, and the disabled gameplay channel
        // reads -80.
        Assert.Equal(new[] { 0f, -80f, 0f, 0f, 0f }, Parameters.Select(p => Level(manager, p)));
        Music_AudioController music = manager.music_AudioControllerManager;
        Assert.True(music.audioSource.isPlaying);
        // The start frame picked a clip from the Menu zone.
        Assert.Contains(music.audioSource.clip, music.musicZoneArray.Single(z => z.music_Zone == MUSIC_ZONE.Menu).clips);

        // Another configuration: its range, its disabled car channel at its min; null changes nothing.
        var logs = new List<string>();
        // The handler is removed in finally so a failing call does not leave it attached for later
        // tests.
        Application.logMessageReceived += Collect;
        try
        {
            BriteTiaProxy.Instance.SetVolumeValues(new VolumeConfiguration { min = -80f, max = -10f, sound = -30f, fx_ui_value = true, fx_gameplay_value = true, music_value = true });
        }
        finally
        {
            Application.logMessageReceived -= Collect;
        }
        // The four enabled channels read -10, the new max, not the sound value -30; CarFx, left
        // disabled, sits at the min of -80.
        Assert.Equal(new[] { -10f, -10f, -10f, -10f, -80f }, Parameters.Select(p => Level(manager, p)));
        Assert.Contains("CarFx mute -80", logs);
        BriteTiaProxy.Instance.SetVolumeValues(null);
        Assert.Equal(new[] { -10f, -10f, -10f, -10f, -80f }, Parameters.Select(p => Level(manager, p)));

        // A local function, so the same reference can be subscribed and then removed.
        void Collect(string text, string stack, LogType type) => logs.Add(text);
    }

    [Fact]
    public void MutePauseAdsAndMenuStates()
    {
        ManagerAudio manager = StartAudio();
        BriteTiaProxy proxy = BriteTiaProxy.Instance;
        proxy.PlayAmbientMenu();
        AudioSource ambient = manager.ambient_AudioControllerManager.audioSource;

        // Mute sets every parameter to -80, and unmute brings each one back to 0, the level the
        // start configuration wrote.
        proxy.MuteAllAudio();
        Assert.All(Parameters, p => Assert.Equal(-80f, Level(manager, p)));
        proxy.UnMuteAllAudio();
        Assert.All(Parameters, p => Assert.Equal(0f, Level(manager, p)));

        // Pause stops music and ambience and silences gameplay and ambient effects, but the Music
        // parameter stays at 0.
        proxy.SetAudioForPause();
        Assert.False(manager.music_AudioControllerManager.audioSource.isPlaying);
        Assert.False(ambient.isPlaying);
        Assert.Equal(new[] { -80f, -80f, 0f }, new[] { "FxGameplay", "FxAmbient", "Music" }.Select(p => Level(manager, p)));
        // Thirty frames pass while paused, so resuming is checked after time has run.
        Host.Frames(30);
        proxy.UnSetAudioForPause();
        Assert.True(manager.music_AudioControllerManager.audioSource.isPlaying);
        Assert.True(ambient.isPlaying);
        Assert.Equal(0f, Level(manager, "FxGameplay"));

        // Ads turn the UI sources' own volumes to 0 instead of changing mixer levels, and the
        // unset restores them to 1.
        proxy.SetAudioForAds();
        Assert.Equal(new[] { 0f, 0f }, new[] { manager.ui_AudioControllerManager.SourceFX.volume, manager.ui_AudioControllerManager.SourceMusic.volume });
        proxy.UnSetAudioForAds();
        Assert.Equal(new[] { 1f, 1f }, new[] { manager.ui_AudioControllerManager.SourceFX.volume, manager.ui_AudioControllerManager.SourceMusic.volume });

        proxy.SetAudioForMenu();
        Assert.Equal(-80f, Level(manager, "CarFx"));

        // Car effects come back at the level set before they were muted.
        manager.SetCarFxVolume(-20f, false);
        manager.MuteGameplayAndCarFx();
        manager.UnMuteGameplayAndCarFx();
        // FxGameplay also comes back at -20, so the unmute restores the SetCarFxVolume level for
        // both parameters.
        Assert.Equal(new[] { -20f, -20f }, new[] { "FxGameplay", "CarFx" }.Select(p => Level(manager, p)));
    }

    [Fact]
    public void MusicPlaysTheZoneCrossFadingBetweenItsSources()
    {
        ManagerAudio manager = StartAudio();
        Music_AudioController music = manager.music_AudioControllerManager;
        AudioClip[] gameplay = Clips("Gameplay", 2f, 2);
        // Two 2 s clips with a 0.5 s fade, so the cross-fade begins 1.5 s into a clip.
        music.musicZoneArray.Single(z => z.music_Zone == MUSIC_ZONE.Gameplay).clips = gameplay;
        music.fadeTime = 0.5f;
        Music_AudioEvent musicEvent = Place<Music_AudioEvent>("MusicEvent", e => e.music = MUSIC_ZONE.Gameplay);

        musicEvent.PlayMusic();
        AudioSource first = music.audioSource;
        Assert.True(first.isPlaying);
        Assert.Contains(first.clip, gameplay);
        // Nothing is fading out during the first clip.
        Assert.False(music.audioSourceFadeOut.isPlaying);

        Host.Frames(5);
        // Repeating PlayMusic for the zone that is playing, and asking for the none zone, keep the
        // same source and clip running.
        musicEvent.PlayMusic();
        music.PlayMusicIfNotPlaying(MUSIC_ZONE.none);
        Assert.Same(first, music.audioSource);

        // Half a second before the clip ends the next starts on the other source and fades in.
        Host.Frames(42);
        // 5 + 42 = 47 frames, about 1.57 s, is past the 1.5 s mark but before the 2 s end, so both
        // sources are mid-fade.
        Assert.NotSame(first, music.audioSource);
        Assert.Contains(music.audioSource.clip, gameplay);
        Assert.True(first.isPlaying && music.audioSource.isPlaying);
        Assert.True(first.volume > 0f && music.audioSource.volume < 1f);
        // At 63 frames, 2.1 s, the first clip has ended and the new source is at full volume.
        Host.Frames(16);
        Assert.False(first.isPlaying);
        Assert.Equal(1f, music.audioSource.volume);

        musicEvent.PauseMusic();
        Assert.False(music.audioSource.isPlaying);
        musicEvent.UnPauseMusic();
        Assert.True(music.audioSource.isPlaying);
        musicEvent.StopMusic();
        // After a stop neither source plays; the next PlayMusic starts music again.
        Assert.False(music.audioSource.isPlaying || music.audioSourceFadeOut.isPlaying);
        musicEvent.PlayMusic();
        Assert.True(music.audioSource.isPlaying);

        // Without the controller the menu theme is not played and the broken link is logged.
        manager.music_AudioControllerManager = null;
        BriteTiaProxy.Instance.PlayMusicMenu();
        // The message is matched exactly, which relies on StartAudio having cleared the list.
        Assert.Equal(new[] { "PlayMusicMenu: managerAudioInstance, music_AudioControllerManager is null" }, Crashlytics.Messages);
    }

    [Fact]
    public void AmbiencePlaysTheZoneClipAfterClipAndStops()
    {
        ManagerAudio manager = StartAudio();
        Ambient_AudioController ambient = manager.ambient_AudioControllerManager;
        AudioClip[] clips = Clips("Wind", 1f, 1);
        ambient.ambientZoneArray.Single(z => z.ambient_Zone == AMBIENT_ZONE.Gameplay).clips = clips;
        // One 1 s clip with a 0.5 s fade-in that starts from volume 0.
        ambient.fadeTime = 0.5f;
        Ambient_AudioEvent ambientEvent = Place<Ambient_AudioEvent>("AmbientEvent", e => e.ambient = AMBIENT_ZONE.Gameplay);

        ambientEvent.PlayAmbient();
        Assert.True(ambient.audioSource.isPlaying);
        Assert.Same(clips[0], ambient.audioSource.clip);
        Assert.Equal(0f, ambient.audioSource.volume);
        Host.Frames(6);
        // Six frames of 1/30 s are 0.2 s, and 0.2 / 0.5 = 0.4 of the fade.
        Assert.Equal(0.4f, ambient.audioSource.volume, 3);

        // Once the clip has run its length the next one starts from its beginning.
        ambient.audioSource.time = 0.8f;
        // Thirty frames are a full second, more than the 0.2 s left, so the clip ends and the next
        // one must be playing.
        Host.Frames(30);
        Assert.True(ambient.audioSource.isPlaying);
        Assert.Equal(0f, ambient.audioSource.time);

        ambientEvent.StopAmbient();
        Assert.False(ambient.audioSource.isPlaying);
        // After a stop, no new clip starts however many frames pass.
        Host.Frames(40);
        Assert.False(ambient.audioSource.isPlaying);

        // The stopped zone plays again when asked, after a stop or after the controller is disabled.
        ambientEvent.PlayAmbient();
        Assert.True(ambient.audioSource.isPlaying);
        // Disabling and re-enabling the controller must not keep the zone from playing again.
        ambient.enabled = false;
        ambient.enabled = true;
        ambientEvent.PlayAmbient();
        Assert.True(ambient.audioSource.isPlaying);
    }

    [Fact]
    public void GameplaySoundsPlayOnFreePooledSourcesAtThePoint()
    {
        ManagerAudio manager = StartAudio();
        GameplayFX_AudioController gameplayFX = manager.gameplayFX_AudioControllerManager;
        GameplayFX_SOUND flash = gameplayFX.soundsArray.Single(s => s.sound_Type == GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Flash);
        // Setting the sound's volume lets the assert check that the played source takes it: 0.5.
        flash.volume = 0.5f;
        GameplayFX_AudioEvent fxEvent = Place<GameplayFX_AudioEvent>("Flash", e => e.gameplayFXSoundType = GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Flash);
        // The event's position is where the pooled source must be moved.
        fxEvent.transform.position = new Vector3(1f, 2f, 3f);

        fxEvent.ReproduceGameplayFXSoundEffect();
        AudioSource played = Assert.Single(Playing(gameplayFX));
        Assert.Same(flash.clips[0], played.clip);
        Assert.Equal(new Vector3(1f, 2f, 3f), played.transform.position);
        Assert.Equal(0.5f, played.volume);

        // Four pooled sources: a fifth sound while all play is skipped; once their clips have run they play again.
        for (int i = 0; i < 4; i++) fxEvent.ReproduceGameplayFXSoundEffect();
        // Counting the first call, five requests were made: four fill the pool and the fifth finds
        // no free source.
        Assert.Equal(4, Playing(gameplayFX).Count);
        // The asserts expect every pooled source to be free again after 31 frames.
        Host.Frames(31);
        Assert.Empty(Playing(gameplayFX));
        fxEvent.ReproduceGameplayFXSoundEffect();
        Assert.Single(Playing(gameplayFX));

        // The frames run first so the pool is free, and an empty result then comes from the empty
        // sound list alone.
        Host.Frames(31);
        gameplayFX.soundsArray = new GameplayFX_SOUND[0];
        // With no matching sound, the call plays nothing and does not throw.
        fxEvent.ReproduceGameplayFXSoundEffect();
        Assert.Empty(Playing(gameplayFX));
    }

    [Fact]
    public void PlayerAndUISoundsPlayAndUISoundsStop()
    {
        ManagerAudio manager = StartAudio();
        PlayerFX_AudioController playerFX = manager.playerFX_AudioControllerManager;
        // A single looping sound replaces the list, so the event can only play this clip and the
        // source must be set to loop.
        playerFX.soundsArray = new[] { new PLAYER_SOUND { playerSoundType = PLAYER_SOUND_TYPE.None, clips = Clips("Engine", 1f, 1), IsLoop = true } };

        Place<PlayerFX_AudioEvent>("PlayerSound").ReproducePlayerFXSoundEffect();
        AudioSource played = Assert.Single(Playing(playerFX));
        Assert.Same(playerFX.soundsArray[0].clips[0], played.clip);
        Assert.True(played.loop);

        UI_AudioEvent click = Place<UI_AudioEvent>("Click", e => e.uiSoundType = UI_SOUND_TYPE.ButtonClick);
        click.ReproduceUISoundEffect();
        AudioSource sourceFX = manager.ui_AudioControllerManager.SourceFX;
        Assert.True(sourceFX.isPlaying);
        Assert.Equal("Audio/UI/ButtonClick", sourceFX.clip.name);
        click.StopAllUISoundEffects();
        Assert.False(sourceFX.isPlaying);

        // A click that has run its second is not turned down by the next volume change.
        click.ReproduceUISoundEffect();
        Host.Frames(31);
        BriteTiaProxy.Instance.MuteAllAudio();
        // MuteAllAudio changes the mixer levels, but the finished click's source volume stays 1.
        Assert.Equal(1f, sourceFX.volume);
    }

    [Fact]
    public void ClipsOnPlayerObjects()
    {
        // Runs without StartAudio: only the controller and two hand-made players, each with its
        // own AudioSource.
        BriteTiaController controller = Place<BriteTiaController>("Players");
        AudioPlayer[] players = Enumerable.Range(0, 2).Select(i =>
        {
            GameObject go = new GameObject("Player" + i);
            go.AddComponent<AudioSource>();
            return go.AddComponent<AudioPlayer>();
        }).ToArray();
        controller.AudioPlayers = players;
        AudioSource[] sources = players.Select(p => p.GetComponent<AudioSource>()).ToArray();
        AudioClip clip = Clips("Horn", 1f, 1)[0];

        // Playing the first source without a clip marks it busy, so the exclusive play must pick
        // the second.
        sources[0].Play();
        controller.PlayAudioClip_Exclusive(clip, new Vector3(0f, 0f, 9f));
        Assert.Same(clip, sources[1].clip);
        Assert.True(sources[1].isPlaying);
        Assert.Equal(new Vector3(0f, 0f, 9f), players[1].transform.position);
        // The busy source is left untouched.
        Assert.Null(sources[0].clip);
        // Clearing the clip while the second source still plays leaves both sources busy, so the
        // next call plays nothing and the clip stays null.
        sources[1].clip = null;
        controller.PlayAudioClip_Exclusive(clip, Vector3.zero);
        Assert.Null(sources[1].clip);
        // After 31 frames the first source is free again and takes the clip.
        Host.Frames(31);
        controller.PlayAudioClip_Exclusive(clip, Vector3.zero);
        Assert.Same(clip, sources[0].clip);

        // Unlike the exclusive call, PlayAudioClip puts the clip on every player.
        controller.PlayAudioClip(clip);
        Assert.All(sources, s => Assert.Same(clip, s.clip));
        controller.PauseAllTracks();
        Assert.All(sources, s => Assert.False(s.isPlaying));
        // PauseAllTracks(false) unpauses, so every source plays again.
        controller.PauseAllTracks(false);
        Assert.All(sources, s => Assert.True(s.isPlaying));
        controller.StopAllTracks();
        Assert.All(sources, s => Assert.False(s.isPlaying));

        // RefreshVolumeConfiguration sets each source to mainVolume while sound is enabled and to
        // 0 otherwise: 0.6 here, then 0.
        controller.soundEnabled = true;
        controller.mainVolume = 0.6f;
        controller.RefreshVolumeConfiguration();
        Assert.All(sources, s => Assert.Equal(0.6f, s.volume));
        controller.soundEnabled = false;
        controller.RefreshVolumeConfiguration();
        Assert.All(sources, s => Assert.Equal(0f, s.volume));
    }

    [Fact]
    public void DemosPlayTheirEvents()
    {
        ManagerAudio manager = StartAudio();
        GameObject scene = new GameObject("Demo");
        // The object stays inactive until both events have their zones, because activating it runs
        // their Awake and OnEnable.
        scene.SetActive(false);
        scene.AddComponent<Music_AudioEvent>().music = MUSIC_ZONE.Gameplay;
        scene.AddComponent<Ambient_AudioEvent>().ambient = AMBIENT_ZONE.Example1;
        scene.AddComponent<SceneBehaviourDemo>();
        scene.SetActive(true);
        // The element gets a gameplay event for the blueprint sound, which PlayAudio must reach.
        GamePlayElementDemo element = Place<GamePlayElementDemo>("Element", d => d.gameObject.AddComponent<GameplayFX_AudioEvent>().gameplayFXSoundType = GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Blueprint_obtain);
        // One frame runs Start on the new components, after which the demo's music and ambience
        // must be playing.
        Host.Frame();

        Assert.StartsWith("Audio/Music/Gameplay", manager.music_AudioControllerManager.audioSource.clip.name);
        Assert.True(manager.music_AudioControllerManager.audioSource.isPlaying);
        Assert.Equal("Audio/Ambient/Example1", manager.ambient_AudioControllerManager.audioSource.clip.name);
        Assert.True(manager.ambient_AudioControllerManager.audioSource.isPlaying);

        element.PlayAudio();
        Assert.Equal("Audio/GameplayFX/GameplayFX_Blueprint_obtain", Assert.Single(Playing(manager.gameplayFX_AudioControllerManager)).clip.name);
    }

    [Fact]
    public void ASavedMusicVolumePushesTheMusicLevelAgain()
    {
        ManagerAudio manager = StartAudio();
        // The default player's saved data, whose musicVolume change is expected to push the mixer
        // level.
        PlayerInfo_DAO record = ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData;

        // The mixer is moved off its configured level so that a push back to 0 can be seen.
        manager.masterAudioMixer.SetFloat("Music", -33f);
        record.musicVolume = record.musicVolume + 0.25f;
        Assert.Equal(0f, Level(manager, "Music"));

        // With the proxy disabled, the saved change no longer reaches the mixer, which keeps -33.
        BriteTiaProxy.Instance.enabled = false;
        manager.masterAudioMixer.SetFloat("Music", -33f);
        record.musicVolume = record.musicVolume + 0.25f;
        Assert.Equal(-33f, Level(manager, "Music"));
    }
}

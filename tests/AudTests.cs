using UnityEngine;
using Xunit;

public class AudTests
{
    [Theory]
    [InlineData(0, "flowers")]
    [InlineData(5, "lava")]
    public void LevelMusicFollowsTheSavedLevel(int level, string clip)
    {
        Engine.NewScene();
        PlayerPrefs.SetInt("curlevel", level);
        Aud aud = Scene.Aud();
        Engine.Tick();
        Assert.Equal(clip, aud.music.clip.name);
        Assert.True(aud.music.isPlaying);
    }

    [Fact]
    public void AnotherLevelLeavesTheMusicAlone()
    {
        Engine.NewScene();
        PlayerPrefs.SetInt("curlevel", 6);
        Aud aud = Scene.Aud();
        Engine.Tick();
        Assert.Null(aud.music.clip);
        Assert.False(aud.music.isPlaying);
    }
}

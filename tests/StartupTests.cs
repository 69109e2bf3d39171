using System.Linq;
using Solmedex.iGuide;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartupTests : SceneTest
{
    [Fact]
    public void StartUpHidesTheLoadingScreenAndTellsNative()
    {
        Load(seconds: 0.03f);
        Assert.DoesNotContain("unityStartupComplete()", Native.Calls);
        Run(0.1f);
        Assert.Contains("unityStartupComplete()", Native.Calls);
        Run(1.2f);
        Assert.Equal(0f, Find<CanvasGroup>("LoadingScreen").alpha);
    }
}

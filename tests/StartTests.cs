using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void LogoLoadsTheLoadingSceneOnceItsAnimationEnds()
    {
        StartGame();
        Type("wait 1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Type("logo_script._logocomplte");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTest : GameTest
{
    [Fact]
    public void Job6_WalkingIntoTheKeyCountsIt()
    {
        Load(1);
        Hold("Vertical", 1f, 40);
        Assert.Null(Named("Key"));
        Assert.Equal("Keys: 1 / 5", Manager.keyText.text);
    }
}

using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TaskTests
{
    [Fact]
    public void TasksCycleFromAttackToLettersToMeat()
    {
        Scene.Level(0);
        Scene.Find<DinasourHealth>("Player").currentHealth = 100000;
        Text task = Scene.Find<Text>("TaskText1");
        Transform[] points = Scene.Find<TaskManager>("TaskManager").objectPoints;

        Scene.Until(() => task.text == "attack dinasours and spiders!");
        Scene.Until(() => task.text == "collect letters 'D,I,N,O' for +10p", 8);
        Assert.All(points, p => Assert.Equal("D", p.GetComponentInChildren<TextMesh>().text));
        Scene.Until(() => task.text == "collect" && GameObject.Find("ImageMeat") != null, 26);
        Assert.All(points, p => Assert.NotNull(p.GetComponentInChildren<MeatController>()));
    }
}

/*
 * Exercises two demo scripts with frames stepped by hand. One is a rope controller that draws its
 * links as a line, freezes them and later frees only its parent link. The other is a button
 * manager whose handlers send a message through a three-level object tree. Results are read from
 * component state and from the console text that GameTest captures.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class DemoTests : GameTest
{
    [Fact]
    public void RopeDrawsFreezesAndDrops()
    {
        RopeController rope = Scenes.Make("Rope").AddComponent<RopeController>();
        rope.line = rope.gameObject.AddComponent<LineRenderer>();
        rope.RopeColliders = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Link i is placed at x i, y -i, so the third line point is expected at y -2.
            rope.RopeColliders[i] = Scenes.Make("Link" + i, rope.transform, i, -i).transform;
            rope.RopeColliders[i].gameObject.AddComponent<Rigidbody2D>();
        }
        rope.RopeParent = rope.RopeColliders[0].GetComponent<Rigidbody2D>();
        Engine.Frame();
        Assert.Equal(3, rope.line.positionCount);
        Assert.Equal(-2f, rope.line.GetPosition(2).y);

        rope.FreezeRope();
        Assert.All(rope.GetComponentsInChildren<Rigidbody2D>(), rb => Assert.Equal(RigidbodyConstraints2D.FreezeAll, rb.constraints));
        rope.StartRope();
        // The parent is still frozen after 59 frames and free by frame 121, so the release falls
        // between the two counts, while link 1 stays frozen.
        for (int frame = 0; frame < 59; frame++) Engine.Frame();
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, rope.RopeParent.constraints);
        for (int frame = 0; frame < 62; frame++) Engine.Frame();
        Assert.Equal(RigidbodyConstraints2D.None, rope.RopeParent.constraints);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, rope.RopeColliders[1].GetComponent<Rigidbody2D>().constraints);

        rope.ResetPlayer();
        Assert.All(rope.GetComponentsInChildren<Rigidbody2D>(), rb => Assert.Equal(RigidbodyConstraints2D.None, rb.constraints));
    }

    [Fact]
    public void ButtonsSendMytestAlongTheTree()
    {
        GameObject parent = Scenes.Make("Parent");
        GameObject self = Scenes.Make("Self", parent.transform);
        GameObject child = Scenes.Make("Child", self.transform);
        foreach (GameObject g in new[] { parent, self, child }) g.AddComponent<testPlay>();
        self.AddComponent<testFind>();
        child.AddComponent<testFind>();
        BtnManager buttons = self.AddComponent<BtnManager>();
        Scenes.Make("Worker").AddComponent<test>();
        Engine.Frame();
        // The trailing newline matches a whole logged name, not the longer Self+++++++ lines.
        Assert.Contains("Self\n", Log);
        Assert.Contains("Child\n", Log);
        // The Worker line can arrive after the frame returns, so the test polls up to 100 times at
        // 10 ms, about one second, before asserting.
        for (int wait = 0; wait < 100 && !Log.Contains("Worker"); wait++) Thread.Sleep(10);
        Assert.Contains("Worker", Log);

        buttons.OnBtn01();
        buttons.OnBtn02();
        buttons.OnBtn03();
        // Splitting on a marker and subtracting one counts its occurrences: all three buttons
        // reach Self, while the child and the parent are each reached once.
        Assert.Equal(3, Log.Split("Self+++++++").Length - 1);
        Assert.Equal(1, Log.Split("Child+++++++").Length - 1);
        Assert.Equal(1, Log.Split("Parent+++++++").Length - 1);
    }
}

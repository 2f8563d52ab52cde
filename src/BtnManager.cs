using UnityEngine;

public class BtnManager : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        //通过类名 获取场景里所有满足条件的对象返回的是数组
        testFind[] allTestFind= FindObjectsOfType<testFind>();
        // Logs the name of every active testFind object in the scene, in whatever order the lookup
        // returns.
        foreach(testFind item in allTestFind)
        {
            Debug.Log(item.name);
        }
    }


    //通过按钮点击 让自身游戏物体组件执行方法
    public void OnBtn01()
    {
        //通过脚本名 发送一条消息 执行游戏物体身上脚本里对应的方法
       this.SendMessage("Mytest");
    }

    //通过按钮点击 让自身游戏物体组件及子对象组件执行方法
    public void OnBtn02()
    {
        //通过脚本名 发送一条消息 执行自己及子对象身上脚本里对应的方法
        this.BroadcastMessage("Mytest");
    }

    //通过按钮点击 让自身游戏物体组件及父对象组件执行方法
    public void OnBtn03()
    {
        //通过脚本名 发送一条消息 执行自己及父对象身上脚本里对应的方法
        this.SendMessageUpwards("Mytest");
    }
}

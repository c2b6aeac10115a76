/*
 * Anti-addiction notice: OK opens the child lock, and passing the lock closes the notice and
 * restarts play-time counting.
 */
using UnityEngine;

public class UIAntiAddict : MonoBehaviour 
{
    void OnOkClick()
    {
        var go = Instantiate(Resources.Load("ChildLock/ChildLock")) as GameObject;
        var comp = go.GetComponent<ChildLockControl>();
        comp.FunctionName = "AfterValidChildLock";
        comp.GameObjectSendName = gameObject;
    }

    void AfterValidChildLock()
    {
        Destroy(NGUITools.GetRoot(gameObject));
        AntiAddict.Begin();
    }
}

/*
 * Base for flows guarded by the child lock. GenUILock spawns at most one lock and tells it to
 * message the named method on this GameObject. The lock's close event clears the reference so
 * another lock can be made.
 */
using UnityEngine;

public class UIFlowChildLock : MonoBehaviour {

    private GameObject mUIChildLock;

    protected void GenUILock(string fn)
    {
        if (mUIChildLock == null)
        {
            mUIChildLock = Instantiate(Resources.Load("ChildLock/ChildLock")) as GameObject;
            var comp = mUIChildLock.GetComponent<ChildLockControl>();
            comp.GameObjectSendName = gameObject;
            comp.OnClose += OnUIChildLockClose;
            comp.FunctionName = fn;
        }
    }

    private void OnUIChildLockClose()
    {
        mUIChildLock = null;
    }

    public bool IsHasUIChildLock()
    {
        return mUIChildLock != null;
    }

    public void Close()
    {
        if (IsHasUIChildLock())
        {
            mUIChildLock.GetComponent<ChildLockControl>().CloseBoard();
        }
    }
}

/*
 * Creates an empty child named after the content type, for example
 * Content(UIAnnouncementTextContent), at z -300, and adds T to it. T's Awake runs at that point,
 * setting its prefab path before any Show.
 */
using UnityEngine;

public class UIAnnouncementContentPanel : MonoBehaviour
{
    public T AddContent<T>() where T : UIAnnouncementContent
    {
        GameObject go = new GameObject(string.Format("Content({0})", typeof(T).Name));
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.back * 300;
        return go.AddComponent<T>();
    }
}

/*
 * Runs a swipeable tutorial: a grid of page textures slides left or right by one page width per
 * swipe, tracked by a 1-based page index. Going past the last page records the tutorial as read in
 * PlayerPrefs and starts the login flow.
 */
using UnityEngine;

public class UITeach : MonoBehaviour
{
    UIGrid textures
    {
        get { return GetComponent<UIGrid>(); }
    }

    /// <summary>
    /// One page width is the x scale of the first UIStretch child, so grid spacing and slide
    /// distance follow the stretched texture size.
    /// </summary>
    float widthOffset
    {
        get
        {
            UIStretch texW = GetComponentInChildren<UIStretch>();
            return texW.transform.localScale.x;
        }
    }

    bool isInTween = false;

    Vector3 downPosition = Vector3.zero;

    /// <summary>
    /// 1-based index of the page on screen, kept between 1 and the grid's child count.
    /// </summary>
    int idx = 1;

    public static bool IsReaded()
    {
        return PlayerPrefs.GetInt("UITeach_Readed", 0) == 1;
    }

    void Start()
    {
        var type = Vector2.zero;

        if (Application.platform == RuntimePlatform.Android)
        {
            type = new Vector2(5, 8);
        }
        else
        {
            type = new Vector2(3, 4);
        }

        foreach (var t in GetComponentsInChildren<UIStretch>())
        {
            t.initialSize = type;
        }

        textures.cellWidth = widthOffset;
        textures.Reposition();
    }

    void Update()
    {
        textures.cellWidth = widthOffset;
        // Spacing is refreshed every frame so the pages stay aligned if the stretch changes the
        // texture scale.
        textures.Reposition();

        if (Input.GetMouseButtonUp(0))
        {
            if (isInTween) return;


            // Release is checked before press within a frame. A rightward drag goes back, and any
            // other release, even a tap with no movement, goes forward; while a slide runs, the
            // release is ignored.
            if (Input.mousePosition.x - downPosition.x > 0)
            {
                Prev();
            }
            else
            {
                Next();
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            downPosition = Input.mousePosition;
        }
    }

    bool IsNextInRange()
    {
        return idx + 1 <= textures.transform.childCount;
    }

    bool IsPrevInRange()
    {
        return idx - 1 >= 1;
    }

    void OnTweenFinish()
    {
        isInTween = false;
    }

    void Next()
    {
        if (IsNextInRange())
        {
            
            var tp = UITweener.Begin<TweenPosition>(gameObject, 0.3f);
            tp.from = transform.localPosition;
            // Moving the whole panel left by one width brings the next page in, and the tween
            // calls OnTweenFinish by name when done.
            tp.to = new Vector3((transform.localPosition.x) - widthOffset, 0, 0);
            tp.eventReceiver = gameObject;
            tp.callWhenFinished = "OnTweenFinish";
            isInTween = true;
           
            idx++;

        }
        else
        {
           PlayerPrefs.SetInt("UITeach_Readed", 1);


            GameObject go = new GameObject("LoginFlow");
            UILoginFlow s = go.AddComponent<UILoginFlow>();
        }

        
    }

    void Prev()
    {
        if (IsPrevInRange())
        {
             var tp = UITweener.Begin<TweenPosition>(gameObject, 0.3f);
            tp.from = transform.localPosition;
            tp.to = new Vector3((transform.localPosition.x) + widthOffset, 0, 0);
            tp.eventReceiver = gameObject;
            tp.callWhenFinished = "OnTweenFinish";
            isInTween = true;
            idx--;

        }
    }
}

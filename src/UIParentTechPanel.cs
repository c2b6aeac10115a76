/*
 * Drives the three-page parent tutorial on a scrollbar whose pages sit at 0, 0.5 and 1. When a
 * drag ends, the code picks the neighboring page, and Update eases the scrollbar there over half a
 * second. A leftward drag or a click on the last page marks the tutorial seen, starts the account
 * select and hides the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using CasualLib.Extension;
using UnityEngine.EventSystems;

public class UIParentTechPanel : CasualLib.GameBehaviour, IBeginDragHandler, IEndDragHandler, IPointerClickHandler
{
    private bool isAlignment;
    private float source;
    private float target;
    private float executingTime;
    private float maxExecutingTime = 0.5f;
    private Vector2 beginPosition = Vector2.zero;

    private UIParentTech tech
    {
        get
        {
            return cache.FetchParent<UIParentTech>("tech");
        }
    }

    private UIAccountSelect select
    {
        get
        {
            return cache.FetchScene<UIAccountSelect>("select");
        }
    }    

    private Scrollbar scrollbar
    {
        get
        {
            return cache.FetchChild<Scrollbar>("scrollbar");
        }
    }    

    void Update()
    {
        if (isAlignment)
        {
            // Linear ease from source to target; after 0.25 s the value is halfway. The last step
            // snaps to target exactly and resets the state.
            if (executingTime < maxExecutingTime)
            {
                scrollbar.value = Mathf.Lerp(source, target, executingTime / maxExecutingTime);                
                executingTime += Time.deltaTime;                
            }
            else
            {                
                scrollbar.value = target;
                isAlignment = false;
                target = 0.0f;
                source = 0.0f;
                executingTime = 0.0f;
            }
        }
    }

    public void OnEndDrag(PointerEventData data)
    {
        var value = data.position - beginPosition;

        if (value.IsLeftTrend())
        {
            if (isAllowToNext())
            {
                source = scrollbar.value;                
                isAlignment = true;

                // Rounds up to the next page: a value of 0.62 goes to 1.0, and 0.3 goes to 0.5.
                if (scrollbar.value >= 0.5f)
                {
                    target = 1.0f;
                }
                else
                {
                    target = 0.5f;
                }
            }                        
            else
            {
                tech.SetSeen();
                select.Begin();
                tech.gameObject.SetActive(false);
            }            
        }
        else
        {
            if (isAllowToPrevious())
            {
                source = scrollbar.value;
                isAlignment = true;                

                // Rounds down to the previous page: 0.8 goes to 0.5, and 0.3 goes to 0.0.
                if (scrollbar.value >= 0.5f)
                {
                    target = 0.5f;
                }
                else
                {
                    target = 0.0f;
                }
            }            
        }
    }

    public void OnPointerClick(PointerEventData data)
    {
        // A release that ended a drag is handled by OnEndDrag, not as a click.
        if (data.dragging)
        {
            return;
        }

        // A click finishes the tutorial only on the last page.
        if (isAllowToNext())
        {
            return;
        }

        tech.SetSeen();
        select.Begin();
        tech.gameObject.SetActive(false);
    }    

    public void OnBeginDrag(PointerEventData data)
    {
        beginPosition = data.position;
    }

    private bool isAllowToNext()
    {
        // The approximate compare tolerates float error in the scrollbar value.
        return !Mathf.Approximately(scrollbar.value, 1.0f);
    }

    private bool isAllowToPrevious() {
        return !Mathf.Approximately(scrollbar.value, 0.0f);
    }
}

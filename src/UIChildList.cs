/*
 * Builds the child-selection grid from Setups, creating up to three Child prefabs and wiring each
 * one's buttons back to this object. A child in state "C" goes to ModifyDefaultChild when tapped,
 * and any other child goes to EnterLobby. A ChildProperty on the button carries that child's data.
 * Grid layout is reapplied over later frames by Reposition.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(UIGrid))]
[RequireComponent(typeof(UICenterChildren))]
public class UIChildList : MonoBehaviour {

    /// <summary>
    /// Each entry must be a Dictionary&lt;string, object&gt; with photo, sex, state, nickname and
    /// id keys; a missing key throws in GenChildObject.
    /// </summary>
    public List<object> Setups = new List<object>();

    private UIGrid mGrid;
    private UICenterChildren mCenter;
    void Awake()
    {
        mGrid = GetComponent<UIGrid>();
        mCenter = GetComponent<UICenterChildren>();
    }

	void Start() 
    {
        int count = 0;
        foreach (object data in Setups)
        {
            // Stops before a fourth child: count reaches 3 after the third entry.
            if (count > 2)
            {
                break;
            }
            var param = data as Dictionary<string, object>;
            GenChildObject(param);
            ++count;
        }
        StartCoroutine(Reposition());
	}

    void Update()
    {
        // Forces three cells per row whenever the setting differs, then reapplies the layout.
        if (mGrid.maxPerLine != 3)
        {
            mGrid.maxPerLine = 3;
            mGrid.cellWidth = 220.0f;
            mGrid.cellHeight = 200.0f;
            StartCoroutine(Reposition());
        }
    }

    private IEnumerator Reposition()
    {
        // Waits a frame so newly parented children are in place and lays out the grid. It then
        // waits another frame before centering on the grid's result.
        yield return null;
        mGrid.repositionNow = true;
        yield return null;
        mCenter.repositionNow = true;
    }

    private void GenChildObject(Dictionary<string, object> param)
    {
        var photoUrl = param["photo"].ToString();
        var sex = "M";
        // A null sex falls back to "M", which UIChildPhoto shows as the boy picture.
        if (param["sex"] != null)
        {
            sex = param["sex"].ToString();
        }
        var state = string.Empty;
        if (param["state"] != null)
        {
            state = param["state"].ToString();
        }
        var nickname = param["nickname"].ToString();
        var cid = param["id"].ToString();

        var obj = Instantiate(Resources.Load("AssetBundle/Prefab/Child")) as GameObject;
        obj.transform.parent = this.transform;
        obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        obj.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);

        foreach (UILabel lbl in obj.GetComponentsInChildren<UILabel>())
        {
            // Every label in the prefab gets the same text. The placeholder nickname "Default"
            // shows a fixed prompt instead.
            if (nickname == "Default")
            {
                lbl.text = "修改小孩";
            }
            else
            {
                lbl.text = nickname;
            }
        }

        // 加入按鈕事件
        foreach (UIButtonMessage btn in obj.GetComponentsInChildren<UIButtonMessage>())
        {
            var childProp = btn.gameObject.AddComponent<ChildProperty>();
            childProp.Id = cid;
            childProp.PhotoUrl = photoUrl;
            childProp.Nickname = nickname;
            childProp.Sex = sex;

            btn.target = gameObject;
            if (state == "C")  // 點選時會跑一次設定小孩的流程
            {
                btn.functionName = "ModifyDefaultChild";
                // Records this child's id in a comma list that starts as "0" when unset. For
                // example, "0,12" with id 15 becomes "0,12,15", and an id already present leaves
                // the list unchanged.
                List<string> first = new List<string>(PlayerPrefs.GetString("FirstEnterLobbyChildList", "0").Split(",".ToCharArray()));

                if (!first.Contains(childProp.Id))
                {
                    first.Add(childProp.Id);
                    var joinValue = string.Join(",", first.ToArray());
                    PlayerPrefs.SetString("FirstEnterLobbyChildList", joinValue);                    
                }
            }
            else
            {
                btn.functionName = "EnterLobby";    // 進入 lobby, 有按鈕的 script 會送出此訊息
            }
        }

        var photo = obj.AddComponent<UIChildPhoto>();
        photo.Sex = sex;
        photo.Url = photoUrl;
    }

    public void EnterLobby(GameObject sender)
    {
        var childProp = sender.GetComponent<ChildProperty>();
        childProp.OnSelected();
        LobbyMenuItemStorage.Clear();
        Teleportation.Goto("Lobby");
    }

    public void ModifyDefaultChild(GameObject sender)
    {
        var id = sender.GetComponent<ChildProperty>().Id;
        var go = new GameObject("UIModifyDefaultChild");
        var comp = go.AddComponent<UIModifyDefaultChild>();
        comp.Cid = id;
    }
}

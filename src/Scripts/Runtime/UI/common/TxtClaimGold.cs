using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 获取金币的动态文本
/// </summary>
public class TxtClaimGold : MonoBehaviour {
    [SerializeField]
    private Text goldTxt;

    /// <summary>
    /// goldTxt is assigned in the Inspector. Init replaces whatever text it shows.
    /// </summary>
    public void Init(string content)
    {
        goldTxt.text = content;
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

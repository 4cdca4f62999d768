/*
 * Fills a prebuilt dialog of OK, cancel and background textures from one loaded object, placing
 * and sizing each element from its data.
 */
using UnityEngine;

public class WindowRecommendPanel : MonoBehaviour {
    public GameObject btnOK;
    public GameObject btnCancel;
    public GameObject txBase;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each image sets its texture, local x and y while keeping the current z, and sizePer160 as h
    /// times 160, so h 0.5 gives 80. The OK button also receives the store links, and both buttons
    /// get death as their ClickToEnable target.
    /// </summary>
    public void SetData(HGAdLoader.loadedobj data , GameObject death) {
        btnOK.GetComponent<ClickToOpenURL>().URLAndroid = data.links.android;
        btnOK.GetComponent<ClickToOpenURL>().URLiOS = data.links.ios;
        btnOK.GetComponent<ClickToOpenURL>().URLKindle = data.links.kindle;
        btnOK.GetComponent<ClickToOpenURL>().URLOther = data.links.android;
        btnOK.GetComponent<GUITexture>().texture = data.okimg.tex;
        btnOK.transform.localPosition = new Vector3(data.okimg.x,data.okimg.y,btnOK.transform.localPosition.z);
        btnOK.GetComponent<guiTextureSizeFixer>().sizePer160 = data.okimg.h*160f;
        btnOK.GetComponent<ClickToEnable>().target = death;

        btnCancel.GetComponent<GUITexture>().texture = data.cancelimg.tex;
        btnCancel.transform.localPosition = new Vector3(data.cancelimg.x,data.cancelimg.y,btnCancel.transform.localPosition.z);
        btnCancel.GetComponent<guiTextureSizeFixer>().sizePer160 = data.cancelimg.h*160f;
        btnCancel.GetComponent<ClickToEnable>().target = death;

        txBase.GetComponent<GUITexture>().texture = data.baseimg.tex;
        txBase.transform.localPosition = new Vector3(data.baseimg.x,data.baseimg.y,txBase.transform.localPosition.z);
        txBase.GetComponent<guiTextureSizeFixer>().sizePer160 = data.baseimg.h*160f;
    }
}

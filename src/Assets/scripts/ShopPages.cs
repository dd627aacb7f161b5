/*
 * Toggles between two shop pages found by the names in panelName, showing the first at start, and
 * flips the button label between Next and Back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPages : MonoBehaviour {

    public Text buttonText;

    public string[] panelName;
    private CanvasGroup axePanel;
    private CanvasGroup swordPanel;

	// Use this for initialization
	void Start () {
        // panelName needs at least two names, each naming an object that has a CanvasGroup.
        axePanel = GameObject.Find(panelName[0]).GetComponent<CanvasGroup>();
        swordPanel = GameObject.Find(panelName[1]).GetComponent<CanvasGroup>();

        axePanel.alpha = 1;
        axePanel.interactable = true;
        swordPanel.alpha = 0;
        swordPanel.interactable = false;

        buttonText.text = "Next";

        // Turning off raycasts keeps the hidden page from taking clicks.
        swordPanel.blocksRaycasts = false;
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void swapPage()
    {
        // These are exact alpha checks; if other code leaves any other alpha value, neither branch
        // runs and the page does not change.
        if(axePanel.alpha == 1 && swordPanel.alpha == 0)
        {
            swordPanel.alpha = 1;
            swordPanel.interactable = true;
            axePanel.alpha = 0;
            axePanel.interactable = false;
            buttonText.text = "Back";
            swordPanel.blocksRaycasts = true;
        }else if(axePanel.alpha == 0 && swordPanel.alpha == 1)
        {
            axePanel.alpha = 1;
            axePanel.interactable = true;
            swordPanel.alpha = 0;
            swordPanel.interactable = false;
            buttonText.text = "Next";
            swordPanel.blocksRaycasts = false;
        }

    }
}

using UnityEngine;
using UnityEngine.UI;

public class ShowCarCoordinates : MonoBehaviour {

    private Text coordinatesText;
    private AIM_CarInput _carInput;

    // Use this for initialization
    void Awake()
    {
        coordinatesText = this.GetComponentInChildren<Text>();
        
    }

    public void OnEnable()
    {
        // Takes the current input first, since the event only reports later changes.
        CarInputChange(ActionPhaseLogic.instance.currentCarInput);
        ActionPhaseLogic.instance.NewCarInput += CarInputChange;
    }
    
    public void OnDisable()
    {
        // Unsubscribes so the event keeps no reference to a disabled object.
        ActionPhaseLogic.instance.NewCarInput -= CarInputChange;
    }

    public void CarInputChange(AIM_CarInput carinput)
    {
        _carInput = carinput;
    }
    
    
    // Update is called once per frame
    void Update () {
        
        // Null until an input is set, so the label keeps its last text.
        if (_carInput == null) return;

        // The format string is applied to each component, so x of 12.5 shows as 0012.50.
        if (coordinatesText != null) coordinatesText.text = _carInput.transform.position.ToString("0000.00 000000.00");
    }
}

using UnityEngine;

public class laodingScene : MonoBehaviour {

    public UISlider _SliderValue;
    AsyncOperation AsyOp;
    public bool loading;

    // Use this for initialization
    void Start () {
        // Starts loading build-index 1 without blocking; AsyOp stays null until Start has run.
        AsyOp = Application.LoadLevelAsync(1);
    }
	
	// Update is called once per frame
	void Update () {
        // Slider is updated only while loading is false; setting loading true freezes the bar.
        if (!loading)
            _SliderValue.value = AsyOp.progress;
	}
}

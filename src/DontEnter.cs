using UnityEngine;

public class DontEnter : MonoBehaviour {
public GameObject Canvas;

    private void OnTriggerEnter(Collider other)
    {
        // Once the level is won or lost, its panel stays.
        if(other.gameObject.tag == "Zombie" && !Canvas.GetComponent<LVL>().isGameStop)
        {
            // isGameStop is set first so LVL.Update cannot replace the lose panel.
            Canvas.GetComponent<LVL>().isGameStop = true;
            Canvas.GetComponent<LVL>().Reset();
            Canvas.GetComponent<LVL>().PanelLoseTime.SetActive(true);
// Freezes movement and spawning until a scene is loaded.
Time.timeScale=0F;
        }
    }
}

using UnityEngine;

public class DontEnter : MonoBehaviour {
public GameObject Canvas;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Zombie")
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

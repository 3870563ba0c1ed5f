using UnityEngine;

public class Bubble : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 5);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * Time.deltaTime);

        if (!inWater)
        {
            Destroy(gameObject);
        }

    }
    bool inWater;
    public void SwitchOn()
    {
        inWater = true;
        print("true");
    }
    public void SwitchOff()
    {
        inWater = false;
        print("false");
    }
}

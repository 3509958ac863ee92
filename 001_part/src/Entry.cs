using UnityEngine;
using Obfuz;

public class Entry: MonoBehaviour
{
    /// <summary>
    /// Unity calls Start once, before the first Update, logging one line.
    /// </summary>
    private void Start()
    {
        Debug.Log("Hello from C#!");
    }

    void Update()
    {

    }
}

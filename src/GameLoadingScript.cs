/*
 * Empty MonoBehaviour whose Unity lifecycle hooks contain no code, so attaching it does nothing.
 */
using UnityEngine;

public class GameLoadingScript : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}

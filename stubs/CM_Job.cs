/*
 * Stand-in for the CM_Job coroutine job library: a job runs its routine on the engine stand-in's
 * coroutines, owned by no scene object, and halts while paused.
 */
using System.Collections;
using UnityEngine;

public class CM_Job
{
    IEnumerator routine;
    public bool running;
    public bool paused;

    public static CM_Job Make(IEnumerator routine)
    {
        return new CM_Job { routine = routine };
    }

    public CM_Job Start()
    {
        running = true;
        Host.StartCoroutine(null, run());
        return this;
    }

    public void Pause()
    {
        paused = true;
    }

    public void Resume()
    {
        paused = false;
    }

    IEnumerator run()
    {
        while (running)
        {
            if (paused)
                yield return null;
            else if (routine.MoveNext())
                yield return routine.Current;
            else
                running = false;
        }
    }
}

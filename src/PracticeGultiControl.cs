/*
 * Practice variant whose Start and Update only forward to GultiControl.
 */
using UnityEngine;

public class PracticeGultiControl : GultiControl
{
    public new void Start()
    {
        base.Start();
    }

    public new void Update()
    {
        base.Update();
    }
}

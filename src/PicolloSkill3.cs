/*
 * Holds a state name, a transform and a lighting object for a Skill1 subclass, with no behavior of
 * its own.
 */
using UnityEngine;

public class PicolloSkill3 : Skill1
{
    public string name;
    public Transform skillTransform;
    public GameObject lightingObject;
}

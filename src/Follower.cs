using UnityEngine;
using System;

// a gameobject with a "Follower" component will list at the right level as fas as enemy following goes
// in theory we dont need this on everything, just things that have substantial enough children to match this level

//components will atach themeselfs to followers as soon as they are setup

[System.Serializable]
public class Follower : IComparable
{

    public string name;
    public float followDist;            //distince this object is from the main target

    public Transform self;          //self reference
    public Transform following;

    public float distToTarget;          //distance from the main target

    //constructor
    public Follower (string _name, Transform t, Vector3 mainTarget, float _followDist)
    {
        name = _name;
        followDist = _followDist;
        self = t;
        // Distance is measured once here. It is not refreshed when either object moves.
        distToTarget = Vector3.Distance(self.position, mainTarget);
    }

    //implement comparable interfrace for searching
    public int CompareTo(object obj)
    {
        // Sorts nearest first. A non-Follower argument gives null and throws. Ties return 0, and
        // List.Sort does not keep their order.
        Follower other = obj as Follower;
        if (distToTarget == other.distToTarget)
            return 0;
        else if (distToTarget < other.distToTarget)
            return -1;
        else
            return 1;
    }
}

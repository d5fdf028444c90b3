/*
 * Groups Follower records into named lists held in one shared static dictionary. Any lookup by
 * name creates an empty list if none exists. Callers add followers by gang name, then
 * ApplyTheLeader sorts the list and chains each entry to the one before it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public static class Gang
{
    public static System.Collections.Generic.Dictionary<string, List<Follower>> gangs = new System.Collections.Generic.Dictionary<string, List<Follower>>();

    public static List<Follower> GetFollowers(string name)
    {
        List<Follower> followers;
        // On a miss an empty list is stored and returned, so GetFollowers never yields null and
        // the other methods rely on that.
        if ( gangs.TryGetValue(name, out followers) == false )
            gangs[name] = followers = new List<Follower>();

        return followers;
    }
    public static void RemoveGang( string name)
    {
        if( gangs.ContainsKey(name) )
            gangs.Remove(name);
    }
    public static void NewFollowersList(string name)
    {
        GetFollowers(name).Clear();
    }
    public static Follower NewFollower(string name, UnityEngine.Transform t, UnityEngine.Vector3 target, float followDist )
    {
        List<Follower> f = GetFollowers(name);
        Follower newF = new Follower(name, t, target, followDist);
        f.Add( newF );
        return newF;
    }
    public static void ApplyTheLeader( string name )
    {
        List<Follower> f = GetFollowers(name);
            
        f.Sort();
        // Starting at 1 leaves the first entry after sorting with its own following value, as the
        // leader; lists of zero or one entry are unchanged.
        for( int i = 1; i < f.Count; i++ )
        {
            f[i].following = f[i-1].self;
        }
    }
}

// Stands in for the game engine's API: script behaviours and their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine
    {
    }

    public class MonoBehaviour : Object
    {
        private static List<IEnumerator> mRoutines = new List<IEnumerator>();

        public GameObject gameObject;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            mRoutines.Add(routine);
            return new Coroutine();
        }

        // Player hook: advances every live routine once; a routine waiting on an unfinished WWW is left as it is.
        public static void StepCoroutines()
        {
            foreach (IEnumerator routine in mRoutines.ToArray())
            {
                WWW www = routine.Current as WWW;
                if (www != null && !www.isDone)
                {
                    continue;
                }
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (!more)
                {
                    mRoutines.Remove(routine);
                }
            }
        }

        internal static void StopAllRoutines()
        {
            mRoutines.Clear();
        }
    }
}

// Stand-in for the Simple Waypoint System asset (SWS): only the members the game's scripts call.
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    /// <summary>
    /// Moves its object along the polyline through its waypoints at a steady speed, driven by a
    /// tween whose time is seconds along the path.
    /// </summary>
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed = 5f;
        public bool onStart;
        public Tweener tween;

        private Vector3[] path;
        private float pathSpeed;

        private void Start()
        {
            if (onStart)
            {
                StartMove();
            }
        }

        /// <summary>
        /// Starts from the first waypoint; the run lasts path length / speed.
        /// </summary>
        public void StartMove()
        {
            if (waypoints == null || waypoints.Length == 0)
            {
                Debug.Log(name + ": splineMove has no waypoints to move along");
                return;
            }
            if (speed <= 0f)
            {
                Debug.Log(name + ": splineMove needs a speed above zero");
                return;
            }
            if (tween != null)
            {
                tween.Kill();
            }

            path = (Vector3[])waypoints.Clone();
            float pathLength = 0f;
            for (int i = 1; i < path.Length; i++)
            {
                pathLength += Vector3.Distance(path[i - 1], path[i]);
            }
            pathSpeed = speed;
            tween = new CallbackTweener(pathLength / pathSpeed, this, MoveTo);
            MoveTo(0f);
        }

        /// <summary>
        /// Stops the movement; with seconds above zero it resumes by itself after that much
        /// scaled time, otherwise it waits for Resume.
        /// </summary>
        public void Pause(float seconds = 0f)
        {
            if (tween == null)
            {
                return;
            }
            tween.Pause(seconds);
        }

        public void Resume()
        {
            if (tween == null)
            {
                return;
            }
            tween.Play();
        }

        private void MoveTo(float elapsed)
        {
            float distance = elapsed * pathSpeed;
            for (int i = 1; i < path.Length; i++)
            {
                Vector3 from = path[i - 1];
                Vector3 to = path[i];
                float segment = Vector3.Distance(from, to);
                if (distance <= segment && segment > 0f)
                {
                    transform.position = from + (to - from) * (distance / segment);
                    return;
                }
                distance -= segment;
            }
            transform.position = path[path.Length - 1];
        }
    }
}

// A small working replacement of the path library's two parts that src/ uses: PathCreator holds a
// path as its points in order, and PathFollower moves its object along it.
using UnityEngine;

namespace PathCreation
{
    public class PathCreator : MonoBehaviour
    {
        public Vector3[] points;

        /// <summary>
        /// The point that lies distance along the path from its start; past the end, the end.
        /// </summary>
        public Vector3 GetPointAtDistance(float distance)
        {
            for (int i = 1; i < points.Length; i++)
            {
                Vector3 leg = points[i] - points[i - 1];
                if (distance <= leg.magnitude)
                {
                    return points[i - 1] + leg.normalized * distance;
                }
                distance -= leg.magnitude;
            }
            return points[points.Length - 1];
        }
    }
}

namespace PathCreation.Examples
{
    public class PathFollower : MonoBehaviour
    {
        public PathCreator pathCreator;
        public float speed = 5;
        private float distanceTravelled;

        private void Update()
        {
            if (pathCreator != null)
            {
                distanceTravelled += speed * Time.deltaTime;
                transform.position = pathCreator.GetPointAtDistance(distanceTravelled);
            }
        }
    }
}

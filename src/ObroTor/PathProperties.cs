/*
 * Builds a fish's swimming path as a cubic Bezier curve sampled into points, and moves and turns
 * the fish along it by elapsed time. Init must run first: it fixes four anchor points, scales
 * them, samples the curve into pointList, and fills distanceList and timeMoveList. GetPosByTime
 * then interpolates within those lists and sets the fish's rotation and facing as a side effect.
 * GetStartOldPath returns the stored end anchor, which is unscaled, so a later path can be made to
 * join this one.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

namespace ObroTor
{
    public class PathProperties
    {
        /// <summary>
        /// Sampled curve positions, in order; CalculateTotalDistance appends to this list rather
        /// than replacing it.
        /// </summary>
        public List<Vector2> pointList;
        /// <summary>
        /// Length of each segment between neighbouring sampled points, one fewer entry than points.
        /// </summary>
        public List<float> distanceList;
        /// <summary>
        /// Cumulative arrival time at each sampled point, one entry per point.
        /// </summary>
        public List<float> timeMoveList;

        private Vector2 endPoint;
        private float totalD;
        /// <summary>
        /// Running time total; CalculateTimeMoveList starts from its current value and adds to it.
        /// </summary>
        private float totalT;
        private GameObject fish;
        private int fishType;
        private Vector2[] listOldPath;

        public PathProperties(GameObject fish)
        {
            this.fish = fish;
            // Requires a FishUI component on the given object; its fish type is read once here.
            this.fishType = fish.GetComponent<FishUI>().fishProperties.fishType;

            pointList = new List<Vector2>();
            distanceList = new List<float>();
            timeMoveList = new List<float>();
        }

        /// <summary>
        /// Anchor order is start, lead-out point, end, end-side point; the curve uses the middle
        /// two only through midpoints.
        /// </summary>
        public void Init(Vector2 start, Vector2 end, float offset_start, int n, float speed,bool isNotHasOldPath, Vector2 startOldPath, Vector2 scale)
        {
            listOldPath = new Vector2[4];
            // generate control points
            listOldPath[0] = start;
            // With isNotHasOldPath false, the lead-out point is offset sideways from start;
            // otherwise startOldPath is mirrored through start.
            if (!isNotHasOldPath)
            {
                listOldPath[1] = GenerateDeltaPoint(start, end, offset_start);
            }
            else
            {
                listOldPath[1] =  GenerateDeltaPoint(startOldPath, start);
            }

            listOldPath[3] = GenerateEndDeltaPoint(start, end, offset_start);

            // Kept before scaling, so GetStartOldPath returns an unscaled point.
            endPoint = listOldPath[3];
            listOldPath[2] = end;

            //move all path
            for (int i = 0; i < listOldPath.Length; i++)
            {
                // Scaling runs after all anchors are set, so each offset is scaled too.
                listOldPath[i] = Vector2.Scale(listOldPath[i], scale);
            }
            distanceList = CalculateTotalDistance(listOldPath, n);
            totalD = CalculateTotalDistance(distanceList);
            // The value passed as speed is spread over the segments as a total time.
            timeMoveList = CalculateTimeMoveList(distanceList, totalD, speed);
        }

        #region P1.Bezier curve


        private List<float> CalculateTotalDistance(Vector2[] listOldPath, int n)
        {
            List<float> listTotalDistance = new List<float>();

            Vector2 P0 = listOldPath[0];
            // The inner control points are midpoints: start to lead-out, and end to end-side
            // point.
            Vector2 P1 = (listOldPath[1] + listOldPath[0]) * 0.5f;
            Vector2 P2 = (listOldPath[2] + listOldPath[3]) * 0.5f;
            Vector2 P3 = listOldPath[2];

            // n samples at even t steps; for n = 3, t is 0, 0.5, 1, which gives two distances.
            float N = 1f / (n - 1);
            for (int i = 0; i < n; i++)
            {
                var t = i * N;
                var omt = 1f - t;
                Vector2 posVec2 = omt * omt * omt * P0 + 3f * omt * omt * t * P1 + 3f * omt * t * t * P2 + t * t * t * P3;

                pointList.Add(posVec2);
                if (i != 0)
                {
                    listTotalDistance.Add(Vector2.Distance(pointList[i - 1], pointList[i]));
                }
            }
            return listTotalDistance;
        }

        public void GetPointListToString()
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                AppUtils.DebugLog("x:" + pointList[i].x + "//" + "y:" + pointList[i].y);
            }
        }

        private float CalculateTotalDistance(List<float> distanceList)
        {
            float totalDis = 0;
            for (int i = 0; i < distanceList.Count; i++)
            {
                totalDis += distanceList[i];
            }
            return totalDis;
        }

        /// <summary>
        /// Each segment gets time in proportion to its length. For distances 3 and 1 with totalTime
        /// 8 and totalT at 0, the list is 0, 6, 8.
        /// </summary>
        private List<float> CalculateTimeMoveList(List<float> distanceList, float totalDis, float totalTime)
        {
            List<float> newTimeList = new List<float>();
            newTimeList.Add(this.totalT);

            for (int i = 0; i < distanceList.Count; i++)
            {
                float avTime = totalTime * distanceList[i] / totalDis;
                this.totalT += avTime;
                newTimeList.Add(this.totalT);
            }

            return newTimeList;
        }

        /// <summary>
        /// Offsets start along the left-hand perpendicular of start-to-end, at distance offset.
        /// </summary>
        private Vector2 GenerateDeltaPoint(Vector2 start, Vector2 end, float offset)
        {
            Vector2 deltaV = end - start;
            Vector2 normalV = new Vector2(-deltaV.y, deltaV.x);
            Vector2 p1 = start + normalV.normalized * offset;
            return p1;
        }

        private Vector2 GenerateEndDeltaPoint(Vector2 start, Vector2 end, float offset)
        {
            Vector2 deltaV = end - start;
            Vector2 normalV = new Vector2(-deltaV.y, deltaV.x);
            Vector2 p3 = start + normalV.normalized * offset;
            return p3;
        }

        /// <summary>
        /// Reflects p0 through p1, so p1 is the midpoint of p0 and the result.
        /// </summary>
        private Vector2 GenerateDeltaPoint(Vector2 p0, Vector2 p1)
        {
            Vector2 p2 = p1 + (p1 - p0);
            return p2;
        }

        public Vector2 GetStartOldPath()
        {
            return endPoint;
        }

        #endregion

        public Vector2 GetPosByTime(float t)
        {
            // Defaults to the last segment, so a time past the end extrapolates along it.
            int indexPoint = timeMoveList.Count - 1;
            for (int i = 1; i < timeMoveList.Count; i++)
            {
                if (t < timeMoveList[i])
                {
                    indexPoint = i;
                    break;
                }
            }
            // Time is made relative to the segment start. With times 0, 6, 8 and t = 7, the
            // segment is 2 and t becomes 1, which is half of that segment.
            t -= timeMoveList[indexPoint - 1];

            Vector2 deltaPoint = pointList[indexPoint] - pointList[indexPoint - 1];

            var pX = pointList[indexPoint - 1] + (deltaPoint * t / (timeMoveList[indexPoint] - timeMoveList[indexPoint - 1]));

            // Points the fish's local up axis along the direction of the segment.
            fish.transform.rotation = Quaternion.LookRotation(Vector3.forward, (Vector3)deltaPoint);
            var localAngle = fish.transform.localEulerAngles;
            // Z angles from 0 up to 180 keep normal scale; other angles mirror the sprite on x.
            // Types 12 and 17 get a fixed angle instead.
            if (localAngle.z >= 0 && fish.transform.localEulerAngles.z < 180)
            {
                fish.transform.localScale = new Vector3(1, 1, 1);
                if (fishType == 12 || fishType == 17)
                {
                    fish.transform.localEulerAngles = new Vector3(0, 0, 90f);
                }
            }
            else
            {
                fish.transform.localScale = new Vector3(-1, 1, 1);
                if (fishType == 12 || fishType == 17)
                {
                    fish.transform.localEulerAngles = new Vector3(0, 0, -90f);
                }
            }

            return pX;
        }

        public float[] GetSpeedAnimationPath(float[] array)
        {
            float[] result = new float[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                // Average path speed divided by each entry, with a floor of 0.5. For totalD 4,
                // totalT 8 and an entry of 0.5, the result is 1.
                result[i] = totalD / totalT / array[i];
                if (result[i] < 0.5f)
                {
                    result[i] = 0.5f;
                }
            }

            return result;
        }
    }
}

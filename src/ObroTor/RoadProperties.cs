/*
 * Builds a fish's movement route from a stored path config and answers where the fish is at a
 * given time. Setup picks the path, which may be walked in reverse, and scales its radii and
 * durations. It then makes one PathProperties segment per pair of neighbouring target points and
 * sums their durations into totalDuration. UpdatePosByTime walks the duration list to find the
 * segment holding the time and asks that segment for position and animation speed. Setup must run
 * before UpdatePosByTime, because the lists only exist after CreatePath.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ObroTor
{
    public class RoadProperties
    {
        public List<Vector2> targetPointList;
        public List<float> listRadius;
        public List<float> listDuration;

        public List<PathProperties> pathPropertiesList;
        /// <summary>
        /// Point count passed to every segment's Init.
        /// </summary>
        public int numberOfPoint = 30;
        public float totalDuration;

        private GameObject fish;

        public RoadProperties()
        {
            this.pathPropertiesList = new List<PathProperties>();
        }

        public void Setup(GameObject fish, int pathId, float speed, float radiusScale, Vector2 screen_vt)
        {
            this.fish = fish;
            this.totalDuration = 0;
            this.CreatePath(pathId, speed, radiusScale);
            this.CreateRenderPath(screen_vt);
        }

        private void CreateRenderPath(Vector2 screen_vt)
        {
            // Runs Count-1 times, one segment per point pair, indexing listRadius[i] and
            // listDuration[i]; those lists need at least Count-1 entries, and fewer than two
            // points makes no segments.
            for (int i = 0; i < this.targetPointList.Count - 1; i++)
            {
                // Segments after the first get GetStartOldPath from the previous segment; the
                // first gets Vector2.zero with isOldPath false.
                bool isOldPath = i > 0;
                Vector2 oldStarPath = Vector2.zero;
                if (isOldPath)
                {
                    oldStarPath = this.pathPropertiesList[i - 1].GetStartOldPath();
                }

                PathProperties pathProperties = new PathProperties(fish);
                pathProperties.Init(this.targetPointList[i], this.targetPointList[i + 1], this.listRadius[i], this.numberOfPoint,
                    this.listDuration[i], isOldPath, oldStarPath, screen_vt);
                this.pathPropertiesList.Add(pathProperties);

                this.totalDuration += this.listDuration[i];
            }
        }

        public void UpdatePosByTime(float time, int pathId, float radiusScale, float[] scale, out Vector2 curPos, out float[] curSpeedAnimation)
        {
            curPos = Vector2.zero;
            int pathIndex = 0;
            int deepTime = 0;

            // Subtracts whole segment durations until the time falls inside one; with durations
            // [2,3,4] and time 4, 2 is removed, then 2 < 3 selects segment 1 at local time 2. If
            // time reaches the total, no break happens and pathIndex stays 0 with the reduced
            // time, so time 10 gives segment 0 at local time 1.
            for (deepTime = 0; deepTime < this.listDuration.Count; deepTime++)
            {
                if (time - this.listDuration[deepTime] >= 0f)
                {
                    time -= this.listDuration[deepTime];
                    continue;
                }
                pathIndex = deepTime;
                break;
            }

            // Segment i was built from listDuration[i], so pathIndex addresses both lists alike.
            curPos = this.pathPropertiesList[pathIndex].GetPosByTime(time);
            curSpeedAnimation = this.pathPropertiesList[pathIndex].GetSpeedAnimationPath(scale);
        }

        private void CreatePath(int pathId, float speed, float radiusScale)
        {
            this.targetPointList = new List<Vector2>();
            this.listRadius = new List<float>();
            this.listDuration = new List<float>();

            // Maps mirrored ids onto a stored path: under 200, ids above 43 use 87 - id reversed
            // (50 becomes 37); 235–299 use 468 - id (240 becomes 228); 330–399 use 658 - id (330
            // becomes 328). All other ids are used as given and walked forward.
            int pathIndex = pathId;
            bool reverse = false;
            if (pathId < 200)
            {
                if (pathId > 43)
                {
                    reverse = true;
                    pathIndex = 87 - pathId;
                }
            }
            else if (pathId < 300)
            {
                if (pathId > 234)
                {
                    reverse = true;
                    pathIndex = 468 - pathId;
                }
            }
            else if (pathId > 329 && pathId < 400)
            {
                reverse = true;
                pathIndex = 658 - pathId;
            }
            
            // The path is looked up by the decimal text of the mapped index.
            PathElement value = PathStore.Inst.pathConfig.path[pathIndex.ToString()];
        

            if (!reverse)
            {
                for (int i = 0; i < value.x.Count; i++)
                {
                    this.targetPointList.Add(new Vector2((float)value.x[i], (float)value.y[i]));
                }
                for (int i = 0; i < value.radius.Count; i++)
                {
                    // Radius is widened by 50 per unit of radiusScale; stored 100 with scale 1
                    // gives 150.
                    this.listRadius.Add((float)value.radius[i] + 50 * radiusScale);
                }
                for (int i = 0; i < value.duration.Count; i++)
                {

                    // Stored duration is divided by 10 and multiplied by speed, so a larger speed
                    // makes the segment last longer; stored 40 with speed 1.5 gives 6.
                    this.listDuration.Add((float)value.duration[i] / 10f * speed);
                }
            }
            else
            {
                // Reverse walks points, radii and durations from the end and negates each radius,
                // so stored 100 with scale 1 becomes -150.
                for (int i = value.x.Count - 1; i >= 0; i--)
                {
                    this.targetPointList.Add(new Vector2((float)value.x[i], (float)value.y[i]));
                }
                for (int i = value.radius.Count - 1; i >= 0; i--)
                {
                    this.listRadius.Add(((float)value.radius[i] + 50 * radiusScale) * -1f);
                }
                for (int i = value.duration.Count - 1; i >= 0; i--)
                {
                    this.listDuration.Add((float)value.duration[i] / 10f * speed);
                }
            }
        }
    }
}

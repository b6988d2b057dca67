/*
 * Lazily creates seven named container GameObjects for actor info, guns, apprehended actors,
 * bullets, fish, lighting and fire control. Each is built with
 * MiniDragonUtils.CreateGameObjectNonPrefab from this component's gameObject. Start calls Init,
 * which reads every property once so that all seven containers exist once Start has run. The fire
 * control container alone gets extra components: a RectTransform and a BoxCollider2D sized from
 * Constant's canvas size.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
    public class InGameManager : Singleton<InGameManager>
    {
        void Start()
        {
            Init();
        }
        /// <summary>
        /// Each discard assignment only triggers a getter, so the containers are created in the
        /// order listed here.
        /// </summary>
        private void Init()
        {
            _ = FishContainObject;
            _ = BulletContainerObject;
            _ = LightingContainerObject;
            _ = FireControlObject;
            _ = ApprehendActorContainerObject;
            _ = GunContainObject;
            _ = ActorInfoContainObject;
        }

        /// <summary>
        /// Backing fields for the properties below; each stays null until its getter first runs.
        /// </summary>
        GameObject actorInfoContainObject;
        GameObject gunContainObject;
        GameObject apprehendActorContainerObject;
        GameObject bulletContainerObject;

        GameObject fishContainObject;
        GameObject lightingContainerObject;
        GameObject fireControlObject;
        [HideInInspector]
        public GameObject ActorInfoContainObject
        {
            get
            {
                // Unity's overloaded == also treats a destroyed object as null, so a container
                // destroyed elsewhere is built again on the next read. The same holds for every
                // getter in this class.
                if (actorInfoContainObject == null)
                {
                    actorInfoContainObject = MiniDragonUtils.CreateGameObjectNonPrefab(gameObject);
                    actorInfoContainObject.name = "ActorInfoContainObject";
                }
                return actorInfoContainObject;
            }
        }
        [HideInInspector]
        public GameObject GunContainObject
        {
            get
            {
                if (gunContainObject == null)
                {
                    gunContainObject = MiniDragonUtils.CreateGameObjectNonPrefab(gameObject);
                    gunContainObject.name = "GunContainObject";
                }
                return gunContainObject;
            }
        }
        [HideInInspector]
        public GameObject ApprehendActorContainerObject
        {
            get
            {
                if (apprehendActorContainerObject == null)
                {
                    apprehendActorContainerObject = MiniDragonUtils.CreateGameObjectNonPrefab(gameObject);
                    apprehendActorContainerObject.name = "ApprehendActorContainerObject";
                }
                return apprehendActorContainerObject;
            }
        }
        [HideInInspector]
        public GameObject BulletContainerObject
        {
            get
            {
                if (bulletContainerObject == null)
                {
                    bulletContainerObject = MiniDragonUtils.CreateGameObjectNonPrefab(gameObject);
                    bulletContainerObject.name = "BulletContainerObject";
                }
                return bulletContainerObject;
            }
        }


        [HideInInspector]
        public GameObject FishContainObject
        {
            get
            {
                if (fishContainObject == null)
                {
                    fishContainObject = MiniDragonUtils.CreateGameObjectNonPrefab(gameObject);
                    fishContainObject.name = "FishContainObject";
                }
                return fishContainObject;
            }
        }
        [HideInInspector]
        public GameObject LightingContainerObject
        {
            get
            {
                if (lightingContainerObject == null)
                {
                    lightingContainerObject = MiniDragonUtils.CreateGameObjectNonPrefab(gameObject);
                    lightingContainerObject.name = "LightingContainerObject";
                }
                return lightingContainerObject;
            }
        }
        [HideInInspector]
        public GameObject FireControlObject
        {
            get
            {
                if (fireControlObject == null)
                {
                    fireControlObject = MiniDragonUtils.CreateGameObjectNonPrefab(gameObject);
                    fireControlObject.name = "FireControlObject";
                    // The collider is added here so the GetComponent calls below find it when
                    // setting size and offset.
                    fireControlObject.AddComponent<RectTransform>();
                    fireControlObject.AddComponent<BoxCollider2D>();
                    // A zero camWidth is taken to mean Constant is not initialized yet, so
                    // InitConstant runs before canvasWidth and canvasHeight are read.
                    if (Constant.instance.camWidth == 0)
                    {
                        Constant.instance.InitConstant();
                    }
                    // The collider matches the canvas size; a 1920 by 1080 canvas gives a 1920 by
                    // 1080 box, shifted by the offset set next.
                    fireControlObject.GetComponent<BoxCollider2D>().size = new Vector2(Constant.instance.canvasWidth, Constant.instance.canvasHeight);
                    fireControlObject.GetComponent<BoxCollider2D>().offset = new Vector2(0, 60);
                }
                return fireControlObject;
            }
        }
        public void Hide()
        {

        }
        void Update()
        {

        }
    }
}

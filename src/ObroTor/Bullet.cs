/*
 * Links one bullet's data, shooter and game logic to a pooled bullet object: the constructor takes
 * a BulletUI from the pool and sets up its movement and collision components with this bullet, and
 * removal goes back through the collection or through RemoveAllReference.
 */
using UnityEngine;

namespace ObroTor
{
    public class Bullet
    {
        public BulletProperties bulletProperties;
        public BulletUI bulletUI;
        BulletMove myBulletMove;
        BulletCollison bulletCollision;
        public Actor actor;
        public BancaGameLogic bancaGameLogic;

        public Bullet(Actor actor, BancaGameLogic bancaGameLogic, BulletProperties bulletProperties)
        {
            // Fields are assigned before the pooled object is set up, so every Setup call receives
            // a fully linked bullet.
            this.bancaGameLogic = bancaGameLogic;
            this.actor = actor;
            this.bulletProperties = bulletProperties;
            CreateBullet();
            CreateComponent();
            CreateBulletCollision();
        }

        private void CreateBullet()
        {
            var gameObjectBullet = ObjectPoolManager.Inst.GetBulletObject(Singleton<InGameManager>.Instance.BulletContainerObject);
            bulletUI = gameObjectBullet.GetComponent<BulletUI>();
            bulletUI.Setup(this);
        }

        void CreateComponent()
        {
            // BulletMove and BulletCollison are read from the same pooled object as BulletUI.
            myBulletMove = bulletUI.GetComponent<BulletMove>();
            myBulletMove.SetUp(this);
        }

        void CreateBulletCollision()
        {
            bulletCollision = bulletUI.GetComponent<BulletCollison>();
            bulletCollision.Setup(this);
        }

        public void RemoveAllReference()
        {
            bulletProperties = null;
            actor = null;
            bancaGameLogic = null;
            if (bulletUI != null)
            {
                // Recycles through ObjectPool, whereas RemoveBullet returns the object through
                // ObjectPoolManager.
                ObjectPool.Recycle<BulletUI>(bulletUI);
            }
            myBulletMove = null;
        }

        public void RemoveBullet()
        {
            // Goes through the collection, which returns the pooled object and drops the list
            // entry.
            bancaGameLogic.bulletCollection.RemoveBullet(this);
        }
        public Fish FindFishByIdFromBullet(int fishId)
        {
            return bancaGameLogic.fishCollection.GetFishById(fishId);
        }
    }
}

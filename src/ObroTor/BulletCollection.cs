/*
 * Keeps the room's live bullets as a list, with lookups by bullet id and removal that returns each
 * bullet's pooled object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace ObroTor
{
    public class BulletCollection : List<Bullet>
    {
        public BulletCollection(BancaGameLogic bancaGameLogic)
        {

        }

        public bool CheckBulletExistsInRoom(string bulletID)
        {
            // Ids are compared with string equality, so the match is exact and case-sensitive.
            if (Exists(bullet => bullet.bulletProperties.bulletId == bulletID))
            {
                return true;
            }
            return false;
        }

        public Bullet GetBulletByPlayerId(string bulletId)
        {
            // Returns the first bullet with this id, or null when none matches.
            return this.FirstOrDefault(bullet => bullet.bulletProperties.bulletId == bulletId);
        }

        public void AddBullet(Bullet bullet)
        {
            Add(bullet);
        }

        public void RemoveBullet(Bullet bullet)
        {
            // The pooled object is returned before the list entry is removed, so bullet.bulletUI
            // must still be set.
            ObjectPoolManager.Inst.RemoveBullet(bullet.bulletUI.gameObject);
            Remove(bullet);
        }

        /// <summary>
        /// Recycles every bullet's objects, then removes the entries from the list.
        /// </summary>
        public void RemoveALlBullet()
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                this[i].RemoveAllReference();
            }
            Clear();
        }
    }
}

namespace ST3
{
    using System;
    using System.Collections.Generic;
    using Tao.OpenGl;

    /// <summary>
    /// Holds a room's enemies and the shots they fire, and decides when enemies count as defeated
    /// for triggers.
    /// </summary>
    public class DungeonEnemies
    {
        public List<Enemy> enemyList;

        public List<Projectile> projectileList;

        public DungeonEnemies()
        {
            this.enemyList = new List<Enemy>();
            this.projectileList = new List<Projectile>();
        }

        /// <summary>
        /// Draw enemies
        /// </summary>
        public void draw()
        {
            for (int i = 0; i < this.enemyList.Count; i++)
            {
                this.enemyList[i].draw();
            }
        }

        public void select()
        {
            for (int i = 0; i < this.enemyList.Count; i++)
            {
                this.enemyList[i].select();
            }
        }

        /// <summary>
        /// Update enemies
        /// </summary>
        public void nextFrame()
        {
            // Enemies update before projectiles, so shots fired this frame also take their first
            // step this frame.
            for (int i = 0; i < this.enemyList.Count; i++)
            {
                this.enemyList[i].nextFrame();
            }

            for (int i = 0; i < this.projectileList.Count; i++)
            {
                // A projectile returns true from nextFrame when it is finished; it is removed and
                // the index steps back so the next shot is not skipped.
                if (this.projectileList[i].nextFrame() == true)
                {
                    this.projectileList.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Reset enemies
        /// </summary>
        public void reset()
        {
            // Enemies are reset in place and keep their slots, so trigger indexes into this list
            // stay valid; projectiles are simply discarded.
            for (int i = 0; i < this.enemyList.Count; i++)
            {
                this.enemyList[i].reset();
            }

            this.projectileList.Clear();
        }

        public void ReacquireTargets()
        {
            foreach (Enemy e in this.enemyList)
            {
                // Passing null lets each enemy pick a new target itself.
                e.AcquireTarget(null);
            }
        }

        /// <summary>
        /// Invincible enemies never block this check, so a room of only invincible enemies counts
        /// as cleared. An empty list also returns true.
        /// </summary>
        public bool AllEnemiesAreDead()
        {
            for (int j = 0; j < this.enemyList.Count; j++)
            {
                if (this.enemyList[j].Health > 0 && this.enemyList[j].invincible == false)
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// The enemy at enemyTypeIndex only serves as a sample of the class to match; it must be a
        /// valid index even if that enemy is dead.
        /// </summary>
        public bool AllEnemiesOfTypeDead(int enemyTypeIndex)
        {
            Type enemyType = this.enemyList[enemyTypeIndex].GetType();

            for (int j = 0; j < this.enemyList.Count; j++)
            {
                if (this.enemyList[j].GetType() == enemyType && this.enemyList[j].Health > 0 && this.enemyList[j].invincible == false)
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Gives each kill a 1 in (living enemies + 1) chance of returning true. With 3 living,
        /// Game.Random(4) must give 0, about a 25% chance.
        /// </summary>
        public bool RandomEnemyDead()
        {
            // first count the number of non-dead enemies
            int totalNonDeadEnemies = 1; // using 1 instead of 0 to avoid rest of call freezing game (dividing by 0)

            for (int j = 0; j < this.enemyList.Count; j++)
            {
                if (this.enemyList[j].Health > 0 && this.enemyList[j].invincible == false)
                {
                    totalNonDeadEnemies++;
                }
            }

            int randomEnemyIndex = Game.Random(totalNonDeadEnemies);

            // is this the random enemy index? count will be 0 if it's the correct index
            if (randomEnemyIndex == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Like RandomEnemyDead, but only a kill of the same class as the sample enemy can succeed,
        /// and only same-class living enemies widen the odds.
        /// </summary>
        public bool RandomEnemyOfTypeDead(int enemyTypeIndex, Enemy enemy)
        {
            // first, return false if current enemy does not match enemy type 
            Type enemyType = this.enemyList[enemyTypeIndex].GetType();

            if (enemy.GetType() != enemyType)
            {
                return false;
            }

            // count the number of non-dead enemies
            int totalNonDeadEnemies = 1; // using 1 instead of 0 to avoid rest of call freezing game (dividing by 0)

            for (int j = 0; j < this.enemyList.Count; j++)
            {
                if (this.enemyList[j].GetType() == enemyType && this.enemyList[j].Health > 0 && this.enemyList[j].invincible == false)
                {
                    totalNonDeadEnemies++;
                }
            }

            int randomEnemyIndex = Game.Random(totalNonDeadEnemies);

            // is this the random enemy index? count will be 0 if it's the correct index
            if (randomEnemyIndex == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the other checks this ignores invincibility and reads only Health, so a zero or
        /// negative value counts as dead.
        /// </summary>
        public bool SpecificEnemyDead(int enemyIndex)
        {
            if (this.enemyList[enemyIndex].Health > 0)
            {
                return false;
            }

            return true;
        }
    }
}

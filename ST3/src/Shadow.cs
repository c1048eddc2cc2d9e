/*
 * Positions a shadow under a jumping character and picks its frame from two texel entries at
 * pixels 112 to 144. updateShadow is given the jump progress and the character's location on each
 * call. It recomputes the frame, then moves the shadow according to the jump type.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3 {
    public class Shadow : STObject {
        public Shadow() {
            setupTextureCoordinates(TextureValue.none);
        }
        protected override void setupTextureCoordinates(TextureValue textureValue) {
            //bottom left
            this.texels[0].s[0] = 112f / Constants.objectTextureSize.Width;
            this.texels[0].t[0] = 32f / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = 128f / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = 48f / Constants.objectTextureSize.Height;
            //bottom right
            this.texels[1].s[0] = 128f / Constants.objectTextureSize.Width;
            this.texels[1].t[0] = 32f / Constants.objectTextureSize.Height;
            this.texels[1].s[1] = 144f / Constants.objectTextureSize.Width;
            this.texels[1].t[1] = 48f / Constants.objectTextureSize.Height;
        }
        public void setLocation(float x, float y) {
            this.Location.X=x;
            this.Location.Y=y;
        }
        public void setLocationX(float x) {
            this.Location.X = x;
        }
        public void setLocationY(float y) {
            this.Location.Y = y;
        }
        public void setTextureOffset(int textureOffset) {
            this.textureOffset = textureOffset;
        }
        /// <summary>
        /// The Location parameter hides the inherited member, so reads of Location here see the
        /// caller's point, while writes go through setLocation to the shadow's own field. Jump
        /// types other than JumpingOverX and JumpingOverXY update the frame only.
        /// </summary>
        public void updateShadow(float distanceJumpedY,float jumpDistanceY,JumpType jumpType,JumpOrientation jumpOrientation,PointF Location) {
            if (jumpType == JumpType.JumpingOverXY) {
                // With jumpDistanceY of 40, offset 1 is used only while the distance jumped lies
                // between 10 and 30 in size; at 5 or 35 it is 0.
                if (System.Math.Abs(distanceJumpedY) < System.Math.Abs(jumpDistanceY/4) || System.Math.Abs(distanceJumpedY) > System.Math.Abs(jumpDistanceY*3/4)) {
                    this.textureOffset = 0;
                } else {
                    this.textureOffset = 1;
                }
            } else {
                // Signed comparison: with jumpDistanceY 40 the offset turns to 1 at a distance of
                // 20. With negative values the order reverses: for -40, a distance of -5 gives 1
                // and -25 gives 0.
                if (distanceJumpedY < jumpDistanceY/2) {
                    this.textureOffset = 0;
                } else {
                    this.textureOffset = 1;
                }
            }
            // Only X tracks the character, so the shadow keeps its current height during this
            // jump.
            if (jumpType == JumpType.JumpingOverX) {
                this.setLocationX(Location.X);
                return;
            }
            if (jumpType == JumpType.JumpingOverXY) {
                if (jumpOrientation == JumpOrientation.Rising) {
                    // Rising: the shadow trails the distance jumped, up to a quarter of the jump.
                    // With jumpDistanceY 40, a distance of 6 gives Location.Y minus 6, and
                    // anything from 10 on gives minus 10.
                    if (System.Math.Abs(distanceJumpedY) < System.Math.Abs(jumpDistanceY*.25f)) {
                        this.setLocation(Location.X,Location.Y-System.Math.Abs(distanceJumpedY));
                        return;
                    } else {
                        this.setLocation(Location.X,Location.Y-System.Math.Abs(jumpDistanceY/4));
                        return;
                    }
                } else {
                    // Falling: the shadow stays a quarter away until three quarters of the jump
                    // are covered, then closes in. With 40, a distance of 36 gives Location.Y
                    // minus 4, reaching Location.Y at 40.
                    if (System.Math.Abs(distanceJumpedY) <= System.Math.Abs(jumpDistanceY*.75f)) {
                        this.setLocation(Location.X, Location.Y-System.Math.Abs(jumpDistanceY/4));
                    } else {
                        this.setLocation(Location.X,Location.Y-System.Math.Abs(jumpDistanceY-distanceJumpedY));
                    }
                }
            }
        }
    }
}

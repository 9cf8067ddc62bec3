// Stand-in for the Android platform: android.graphics types the audio library names (ColorMatrix does the real 4x5 arithmetic).
using System;

namespace Android.Graphics
{
    /// <summary>A 4x5 colour matrix, row-major: [a, b, c, d, e] per row gives R' = a*R + b*G + c*B + d*A + e.</summary>
    public class ColorMatrix : Java.Lang.Object
    {
        readonly float[] array = new float[20];

        public ColorMatrix()
        {
            Reset();
        }

        public ColorMatrix(float[] src)
        {
            Set(src);
        }

        /// <summary>The matrix's own array (changes to it change the matrix).</summary>
        public float[] GetArray() => array;

        public void Reset()
        {
            Array.Clear(array, 0, 20);
            array[0] = array[6] = array[12] = array[18] = 1;
        }

        public void Set(float[] src) => Array.Copy(src, array, 20);

        public void Set(ColorMatrix src) => Set(src.array);

        /// <summary>This = a * b (b applied first), the fifth column as a translation.</summary>
        public void SetConcat(ColorMatrix matA, ColorMatrix matB)
        {
            float[] a = matA.array, b = matB.array, r = new float[20];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    float sum = j == 4 ? a[i * 5 + 4] : 0;
                    for (int k = 0; k < 4; k++)
                        sum += a[i * 5 + k] * b[k * 5 + j];
                    r[i * 5 + j] = sum;
                }
            }
            Set(r);
        }

        /// <summary>This = postmatrix * this.</summary>
        public void PostConcat(ColorMatrix postmatrix) => SetConcat(postmatrix, this);

        /// <summary>Sets the matrix to a saturation change: 0 is grey, 1 is unchanged.</summary>
        public void SetSaturation(float sat)
        {
            Reset();
            float inv = 1 - sat, r = 0.213f * inv, g = 0.715f * inv, b = 0.072f * inv;
            array[0] = r + sat; array[1] = g; array[2] = b;
            array[5] = r; array[6] = g + sat; array[7] = b;
            array[10] = r; array[11] = g; array[12] = b + sat;
        }
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class ColorMatrixColorFilter : ColorFilter
    {
        readonly ColorMatrix matrix = new ColorMatrix();

        public ColorMatrixColorFilter(ColorMatrix matrix)
        {
            this.matrix.Set(matrix);
        }

        /// <summary>Copies the filter's matrix into colorMatrix.</summary>
        public void GetColorMatrix(ColorMatrix colorMatrix) => colorMatrix.Set(matrix);
    }

    public partial class Bitmap : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    public partial class Drawable : Java.Lang.Object
    {
        // Drawing does nothing here.
        public virtual void Draw(Android.Graphics.Canvas canvas)
        {
        }
    }
}

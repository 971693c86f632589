/*
 * Tests HRESULT codes by sign: zero and positive values succeed, and negative values fail.
 */
namespace Microsoft.Xbox
{
    public class HR
    {
        public static bool SUCCEEDED(int hr)
        {
            return hr >= 0;
        }

        public static bool FAILED(int hr)
        {
            return hr < 0;
        }
    }
}

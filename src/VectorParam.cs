/*
 * Wraps native FOCAL_Lanlevex calls that load a parameter list from a path and select one of its
 * entries by index.
 */
using System.Runtime.InteropServices;

public class VectorParam
{
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    private static extern string FOCAL_VectorParamGetName(int n);

    [DllImport("FOCAL_Lanlevex")]
    private static extern void FOCAL_VectorParamSet(int n);

    [DllImport("FOCAL_Lanlevex")]
    private static extern int FOCAL_VectorParam(
        [MarshalAs(UnmanagedType.LPStr)] string path);

    public static string[] Load(string path)
    {
        // The native call returns the entry count, and the names are then fetched by index from 0
        // to count-1.
        int count = FOCAL_VectorParam(path);

        string[] diffList = new string[count];
        for (int i = 0; i < count; i++)
        {
            diffList[i] = FOCAL_VectorParamGetName(i);
        }

        return diffList;
    }

    public static void Choose(int n)
    {
        FOCAL_VectorParamSet(n);
    }
}

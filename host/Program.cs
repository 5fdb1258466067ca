// The start: does only the engine's part. It will load the first scene, "Logo", and run frames
// through the engine stand-in (stubs/UnityEngine); the start issue fills it as parts come in.
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}

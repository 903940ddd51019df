// Stand-in: the real resolver hides the program's own strings, and they are not decoded here.
// It returns the id as text, so each hidden string stays distinct and every job still runs.
namespace App
{
    public static class StringResolver
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}

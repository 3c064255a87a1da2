// Stand-in for the program's hidden-string decoder. It decodes nothing: cya returns the number it
// is given as text, so the classes that call it construct and run, while whatever rests on a
// hidden string (table names, SQL, words) cannot give its real result. See README.

/// <summary>
/// Stand-in for the hidden-string decoder: returns id as text.
/// </summary>
public static class cc
{
    public static string cya(int id)
    {
        return id.ToString();
    }
}

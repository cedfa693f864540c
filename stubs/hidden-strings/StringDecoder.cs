// Stand-in for the program's hidden-string decoder. The program hid some of its own strings
// behind numbers; by the owner's rule none is decoded here. Each call returns a marker made from
// the number alone, never empty and never the hidden text.
namespace App.Resources
{
    public static class StringDecoder
    {
        public static string DecryptString(int id)
        {
            return "#" + id;
        }
    }
}

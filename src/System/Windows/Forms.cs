/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace System.Windows
{
    class Forms
    {
        public Forms()
        {
            
        }
    }
}

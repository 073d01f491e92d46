/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace MyPublisher
{
    public class FPPublish
    {
        public FPPublish()
        {
        }
    }
}

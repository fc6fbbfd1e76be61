/*
 * Four brick sizes in ascending order, numbered TINY 0 through LARGE 3.
 */
namespace SampleV1
{
    public enum BrickSizeType
    {
        TINY,
        SMALL,
        MEDIUM,
        LARGE
    }
}

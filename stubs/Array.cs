// Stand-in for Small Basic's Array object.
namespace Microsoft.SmallBasic.Library
{
    public static class Array
    {
        public static Primitive GetItemCount(Primitive array) => array.Items == null ? 0 : array.Items.Count;
    }
}

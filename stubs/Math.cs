// Stand-in for Small Basic's Math object.
namespace Microsoft.SmallBasic.Library
{
    public static class Math
    {
        public static Primitive Round(Primitive number) => System.Math.Round(number.Number, System.MidpointRounding.AwayFromZero);
    }
}

/*
 * Pairs an axis name with a current float value, both settable.
 */
namespace CnControls
{
    public class VirtualAxis
    {
        public VirtualAxis(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public float Value { get; set; }
    }
}

namespace LanneNex
{
    // Marks the option classes that are saved to and read back from the options files.
    public interface IProperty
    {
    }
}

/*
 * Holds a name and a value, each a plain settable string property.
 */
namespace FrameworkClasses.Tasks.TaskValidity
{
    public class DataGridPolozka
    {
        public string HName
        {
            get;set;
        }
        public string HValue
        {
            get; set;
        }
    }
}

/*
 * Holds a name, numeric id and password as plain public fields.
 */
namespace WelneLor
{
    public class Customdata
    {
        public string name;
        public int id;
        public string password;


        public Customdata()
        {
        }
    }


}

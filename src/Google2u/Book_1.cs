using System.Collections.Generic;

namespace Google2u
{
    /// <summary>
    /// Recipe book 1 (Origin). Row ID == index; IDs 0 to 3 are the base ingredients (no recipe),
    /// the others are made from the two IDs of their recipe. Rows used in no recipe are creations.
    /// </summary>
    public sealed class Book_1 : IGoogle2uDB
    {
        public List<Book_1Row> Rows = new List<Book_1Row>();

        private Book_1()
        {
            Add("0", "0", "", "Water");
            Add("0", "1", "", "Fire");
            Add("0", "2", "", "Earth");
            Add("0", "3", "", "Air");
            Add("1", "4", "0,1", "Steam");
            Add("1", "5", "0,2", "Mud");
            Add("2", "6", "4,3", "Cloud");
            Add("3", "7", "6,0", "Rain");
            Add("2", "8", "5,1", "Brick");
            Add("4", "9", "7,2", "Garden");
        }

        // Level, ID, Recipe, Name; every language column gets the English name.
        void Add(string level, string id, string recipe, string name)
        {
            Rows.Add(new Book_1Row(id, level, id, recipe, name, name, name, name, name, name, name));
        }

        public static Book_1 Instance { get { return NestedBook_1.instance; } }

        private class NestedBook_1
        {
            static NestedBook_1() {}
            internal static readonly Book_1 instance = new Book_1();
        }
    }
}

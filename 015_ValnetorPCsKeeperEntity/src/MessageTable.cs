/*
 * Describes a message table by its name and row count, and derives a number from the name.
 */
using System;

namespace Valnetor.PCsKeeper.Entity
{
    public class MessageTable
    {
        public int Id { get; set; }
        public string TableName { get; set; }=string.Empty;
        public int Sort
        {
            get 
            {
                // The name needs at least three parts separated by underscores, and the second and
                // third must be digits: "t_12_34" gives "1234", which parses to 1234. Fewer parts,
                // including the empty default, throw IndexOutOfRangeException.
                var tables = TableName.Split('_');
                var item = tables[1] + tables[2];
                var sort=int.Parse(item);
                return sort;
            }
        }

        public int Count { get; set; }

     
    }
}

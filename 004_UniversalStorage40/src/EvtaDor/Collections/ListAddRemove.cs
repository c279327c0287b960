/*
 * Keeps a shared list and every registered combo box in step: each Add or Remove changes the list,
 * then refills all boxes from it. ReferenceToList must come first, since values starts null.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvtaDor.Collections
{
    class ListAddRemove<T>
    {
        List<T> values = null;
        List<ComboBox> comboBoxs = new List<ComboBox>();

        public void ReferenceToList(List<T> valuesTemp)
        {
            values = valuesTemp;
        }

        public void ReferenceToComboBox(ComboBox comboBox)
        {
            comboBoxs.Add(comboBox);
            ToComboBox();
        }

        private void ToComboBox()
        {
            foreach (var item in comboBoxs)
            {
                // Clearing before refilling leaves each box holding only the list's current items.
                item.Items.Clear();

                foreach (var item2 in values)
                {
                    item.Items.Add(item2);
                }
            }
        }

        public void Add(T value)
        {
            values.Add(value);
            ToComboBox();
        }

        public void Remove(T value)
        {
            // List.Remove drops only the first equal item.
            values.Remove(value);
            ToComboBox();
        }
    }
}

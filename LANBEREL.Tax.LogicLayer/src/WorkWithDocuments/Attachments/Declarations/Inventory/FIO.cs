/*
 * Serializable holder for a person's surname, name and patronymic, each a free-form string that
 * may be null.
 */
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory
{
    [Serializable]
    public class FIO
    {
        private string _surname;
        private string _name;
        private string _patronymic;

        public string Surname
        {
            get { return _surname; }
            set { _surname = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Patronymic
        {
            get { return _patronymic; }
            set { _patronymic = value; }
        }
    }
}

/*
 * Pairs an integer id with a text value; WriteXml joins the values of an error's Specifics with
 * "/".
 */
namespace Draveno.Cyrovel.Velbevo.Reports.Validation.Reports
{
    using System;

    [Serializable]
    public class SpecificData
    {
        protected SpecificData() { }

        public SpecificData(int id, string value) 
        {
            this.Id = id; 
            this.Value = value;
        }

        public int Id { get; protected set; }

        public string Value { get; protected set; }
    }
}

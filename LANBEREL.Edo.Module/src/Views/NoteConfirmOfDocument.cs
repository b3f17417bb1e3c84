/*
 * Data model of an acceptance notice: the view model fills a NoteConfirmOfDocument with the
 * receiving party, the sender and the source file's name, date and time. It then serializes it
 * with XmlSerializer into the bytes it displays, prints and exports.
 */
using System;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Public property names become XML element names, so renaming one changes the exported XML.
    /// </summary>
    public class NoteConfirmOfDocument
    {
        public PartyEDO PartyEDO { get; set; }
        public String NameFile { get; set; }
        /// <summary>
        /// The view model fills DateFile and TimeFile from CreationDate short-date and long-time
        /// strings, so their format follows the current culture.
        /// </summary>
        public String DateFile { get; set; }
        public String TimeFile { get; set; }
        public Sender Sender { get; set; }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; without it, constructing the
        /// serializer in the view model throws at runtime.
        /// </summary>
        public NoteConfirmOfDocument() { }
        public NoteConfirmOfDocument(PartyEDO partyEDO, String nameFile, String dateFile, String timeFile, Sender sender)
        {
            this.PartyEDO = partyEDO;
            this.NameFile = nameFile;
            this.DateFile = dateFile;
            this.TimeFile = timeFile;
            this.Sender = sender;
        }
    }
    public class PartyEDO
    {
        public Entity Entity { get; set; }
        public Person Person { get; set; }
        /// <summary>
        /// The view model fills this from the abonent identifier's ToString().
        /// </summary>
        public String IdentifierPartyEDO { get; set; }
        public String InnPartyEDO { get; set; }
        public PartyEDO() { }
        public PartyEDO(Entity entity, Person person, String identifierPartyEDO, String innPartyEDO)
        {
            this.IdentifierPartyEDO = identifierPartyEDO;
            this.Entity = entity;
            this.Person = person;
            this.InnPartyEDO = innPartyEDO;
        }
    }
    public class Sender
    {
        public Entity Entity { get; set; }
        public Person Person { get; set; }
        public String IdentifierSender { get; set; }
        public String InnSender { get; set; }
        public Sender() { }
        public Sender(Entity entity, Person person, String identifierSender, String innSender)
        {
            this.IdentifierSender = identifierSender;
            this.Entity = entity;
            this.Person = person;
            this.InnSender = innSender;
        }
    }
    public class Entity
    {
        public String Name { get; set; }
        public String Kpp { get; set; }
        public Entity() { }
        public Entity(String name, String kpp)
        {
            this.Name = name;
            this.Kpp = kpp;
        }
    }
    public class Person
    {
        public String Lastname { get; set; }
        public String Firstname { get; set; }
        public String Middlename { get; set; }
        public Person() { }
        public Person(String lastname, String firstname, String middlename)
        {
            this.Lastname = lastname;
            this.Firstname = firstname;
            this.Middlename = middlename;
        }
    }
}

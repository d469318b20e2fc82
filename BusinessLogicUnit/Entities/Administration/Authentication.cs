/*
 * Holds a user's login name, password, and two security questions with their answers as one row of
 * the Authentication table. The constructors chain into the eight-argument one. Each string
 * property is tagged with an XML attribute and a database field of the same name, so one object
 * serves both XML serialization and the data layer. Values are stored exactly as passed, and this
 * class neither transforms nor checks them.
 */
using System;
using System.Linq;

using DataAccessLayer;

using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Represents a row of data from the Authentication data table.
/// </summary>
namespace BusinessLogicUnit.Entities.Administration
{
    [SourceDataTable("Authentication", "DriveDataManager")]
    [XmlRoot("Authentication")]
    public class Authentication : XMLSerializerStream<Authentication>
    {
        /// <summary>
        /// The user id is stored in the base-class ParentID rather than in a property of its own.
        /// </summary>
        public Authentication(int id, int user_ID, string user_Name, string password,
            string golden_Question_One, string golden_Question_One_Answer,
            string golden_Question_Two, string golden_Question_Two_Answer)
        {
            this.ID = id;
            this.ParentID = user_ID;
            this.UserName = user_Name;
            this.Password = password;
            this.GoldenQuestionOne = golden_Question_One;
            this.GoldenQuestionOneAnswer = golden_Question_One_Answer;
            this.GoldenQuestionTwo = golden_Question_Two;
            this.GoldenQuestionTwoAnswer = golden_Question_Two_Answer;
        }

        /// <summary>
        /// Same as the full form, but passes -1 for the id.
        /// </summary>
        public Authentication(int user_ID, string user_Name, string password,
            string golden_Question_One, string golden_Question_One_Answer,
            string golden_Question_Two, string golden_Question_Two_Answer)
            : this(-1, user_ID, user_Name, password,
                   golden_Question_One, golden_Question_One_Answer, golden_Question_Two, golden_Question_Two_Answer) { }

        /// <summary>
        /// Parameterless form, which XmlSerializer requires, uses -1 for both ids and String.Empty
        /// for all six strings.
        /// </summary>
        public Authentication() : this(-1, -1, String.Empty, String.Empty,
                                       String.Empty, String.Empty, String.Empty, String.Empty) { }

        [DBField("UserName")]
        [XmlAttribute("UserName")]
        public String UserName { get; set; }

        [XmlAttribute("Password")]
        [DBField("Password")]
        public String Password { get; set; }

        /// <summary>
        /// Each question's text and its answer are kept in separate properties, paired by the
        /// suffixes One and Two.
        /// </summary>
        [XmlAttribute("GoldenQuestionOne")]
        [DBField("GoldenQuestionOne")]
        public String GoldenQuestionOne { get; set; }

        [XmlAttribute("GoldenQuestionOneAnswer")]
        [DBField("GoldenQuestionOneAnswer")]
        public String GoldenQuestionOneAnswer { get; set; }

        [XmlAttribute("GoldenQuestionTwo")]
        [DBField("GoldenQuestionTwo")]
        public String GoldenQuestionTwo { get; set; }

        [XmlAttribute("GoldenQuestionTwoAnswer")]
        [DBField("GoldenQuestionTwoAnswer")]
        public String GoldenQuestionTwoAnswer { get; set; }       
    } //END CLASS Authentication
} //END NAMESPACE BusinessLogicUnit.Entities.Administration

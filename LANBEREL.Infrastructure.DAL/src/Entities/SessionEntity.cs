/*
 * Implements ISession on top of BaseEntity with field-backed properties that store and return
 * values unchanged; UserLogin alone is an auto-property. No check runs on set, so EndDate may
 * precede StartDate and CompanyID may stay Guid.Empty.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class SessionEntity : BaseEntity, ISession
    {
        private Guid _companyId;
        private SessionMode _sessionType;
        private DateTime _startDate;
        private DateTime _endDate;
        private string _logMessage;
        private ModuleType _moduleType;

        /// <summary>
        /// Leaves every field at its default: Guid.Empty, DateTime.MinValue, null strings and the
        /// zero enum values.
        /// </summary>
        public SessionEntity()
        {
        }

        public Guid CompanyID
        {
            get { return _companyId; }
            set { _companyId = value; }
        }
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        public string LogMessage
        {
            get { return _logMessage; }
            set { _logMessage = value; }
        }
        public ModuleType ModuleType
        {
            get { return _moduleType; }
            set { _moduleType = value; }
        }
        public SessionMode SessionType
        {
            get { return _sessionType; }
            set { _sessionType = value; }
        }

        public string UserLogin
        {
            get; set;
        }
    }
}

-- Log messages written by SqlLoggingService.WriteMessage and read by GetMessages.
CREATE TABLE IF NOT EXISTS DiagnosticMessages (
    Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Date DATETIME(3) NOT NULL,
    Category VARCHAR(255),
    Severity INT NOT NULL,
    Process VARCHAR(255),
    User VARCHAR(255),
    Machine VARCHAR(255),
    Message TEXT,
    INDEX IX_DiagnosticMessages_Date (Date)
);

DROP PROCEDURE IF EXISTS Diagnostics_Insert;
DROP PROCEDURE IF EXISTS Diagnostics_Get;

DELIMITER //

CREATE PROCEDURE Diagnostics_Insert(
    IN `Date` DATETIME(3), IN Category VARCHAR(255), IN Severity INT, IN Process VARCHAR(255),
    IN `User` VARCHAR(255), IN Machine VARCHAR(255), IN Message TEXT)
BEGIN
    INSERT INTO DiagnosticMessages (Date, Category, Severity, Process, User, Machine, Message)
    VALUES (`Date`, Category, Severity, Process, `User`, Machine, Message);
END //

-- A null filter matches every row; the newest messages come first, at most MaxRecords of them.
CREATE PROCEDURE Diagnostics_Get(
    IN StartDate DATETIME(3), IN EndDate DATETIME(3), IN Machine VARCHAR(255), IN Message TEXT,
    IN MinSeverity INT, IN Process VARCHAR(255), IN MaxRecords INT)
BEGIN
    SELECT m.Date, m.Category, m.Severity, m.Process, m.User, m.Machine, m.Message
    FROM DiagnosticMessages m
    WHERE (StartDate IS NULL OR m.Date >= StartDate)
      AND (EndDate IS NULL OR m.Date <= EndDate)
      AND (Machine IS NULL OR m.Machine = Machine)
      AND (Message IS NULL OR m.Message LIKE CONCAT('%', Message, '%'))
      AND (MinSeverity IS NULL OR m.Severity >= MinSeverity)
      AND (Process IS NULL OR m.Process = Process)
    ORDER BY m.Date DESC, m.Id DESC
    LIMIT MaxRecords;
END //

DELIMITER ;

-- The back-end server's database: the tables and the dbo.gsp_* procedures that the 006 managers
-- (Base/*Manager*.cs) call in server mode. MariaDB stands in for SQL Server here (Base/DBAccess.cs).
-- Load into an empty or older database (it drops and creates what it defines):
--     mariadb <database> < BES.sql
-- Conventions:
-- - A procedure's parameters carry the names the managers' *Query methods give (without the @); a
--   parameter a call leaves out comes as NULL. Columns are always qualified with their table alias,
--   as an unqualified name is the parameter of the same name.
-- - Errors: CALL bes_raise(DBErrorID, text) raises 60000 + the DBErrorID (Base/LicenseIF.cs), which
--   BaseManager.ConvertDBTryCatchKey turns back into the DBErrorID; a duplicate key is reported as
--   DBErrorID.DuplicateKeyErr.
-- - Flags are TINYINT(1) (read as bool), permissions BIGINT (Base/Property.cs Permission bits).

SET NAMES utf8mb4;

DELIMITER //

DROP PROCEDURE IF EXISTS bes_raise //
CREATE PROCEDURE bes_raise(IN ErrID INT, IN Msg VARCHAR(128))
BEGIN
    DECLARE n INT DEFAULT 60000 + ErrID;
    SIGNAL SQLSTATE '45000' SET MYSQL_ERRNO = n, MESSAGE_TEXT = Msg;
END //

-- The text of an XML attribute value.
DROP FUNCTION IF EXISTS bes_xml //
CREATE FUNCTION bes_xml(s TEXT) RETURNS TEXT DETERMINISTIC
RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(s, '&', '&amp;'), '<', '&lt;'), '>', '&gt;'), '"', '&quot;'), '''', '&apos;') //

-- A LIKE pattern as the client writes it (UtilFunc.Wild: '|' escapes), matched with the
-- collation asked for (StringCollate: 0 case-sensitive, 1 not). A NULL pattern matches all.
DROP FUNCTION IF EXISTS bes_like //
CREATE FUNCTION bes_like(v TEXT, p TEXT, c INT) RETURNS TINYINT DETERMINISTIC
RETURN p IS NULL OR (IFNULL(c, 1) = 0 AND v COLLATE utf8mb4_bin LIKE p ESCAPE '|')
    OR (IFNULL(c, 1) <> 0 AND v COLLATE utf8mb4_general_ci LIKE p ESCAPE '|') //

DELIMITER ;

-- Users, groups, free fields

DROP TABLE IF EXISTS UserInfo;
CREATE TABLE UserInfo (
    UserID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    UserNum VARCHAR(50) NOT NULL,
    UserName VARCHAR(256) NOT NULL DEFAULT '',
    First VARCHAR(50) NOT NULL DEFAULT '',
    Middle VARCHAR(50) NULL,
    Last VARCHAR(50) NULL,
    Password VARCHAR(256) NOT NULL DEFAULT '',
    Email VARCHAR(256) NULL,
    Note VARCHAR(500) NULL,
    ValidFlag TINYINT(1) NOT NULL DEFAULT 1,
    BackWorker TINYINT(1) NOT NULL DEFAULT 0,
    MachineUser TINYINT(1) NOT NULL DEFAULT 0,
    MachineUserMax INT NOT NULL DEFAULT 0,
    ADLogin TINYINT(1) NOT NULL DEFAULT 0,
    ADDomain VARCHAR(256) NULL,
    ADPassword VARCHAR(256) NULL,
    ADSync TINYINT(1) NOT NULL DEFAULT 0,
    ADGUID VARCHAR(64) NULL,
    Permission BIGINT NOT NULL DEFAULT 0,
    DenyPermission BIGINT NOT NULL DEFAULT 0,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    LastUpdatePW DATETIME NULL,
    UpdateUserID INT NULL,
    UNIQUE KEY UserNum (SystemID, UserNum)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS GroupInfo;
CREATE TABLE GroupInfo (
    GroupID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    GroupName VARCHAR(50) NOT NULL,
    Note VARCHAR(250) NULL,
    MachineGroup TINYINT(1) NOT NULL DEFAULT 0,
    ADGroup TINYINT(1) NOT NULL DEFAULT 0,
    ADSync TINYINT(1) NOT NULL DEFAULT 0,
    ADLastSync DATETIME NULL,
    ADDomain VARCHAR(256) NULL,
    ADUser VARCHAR(256) NULL,
    ADPassword VARCHAR(256) NULL,
    ADSSL TINYINT(1) NOT NULL DEFAULT 0,
    ADGUID VARCHAR(64) NULL,
    Permission BIGINT NOT NULL DEFAULT 0,
    DenyPermission BIGINT NOT NULL DEFAULT 0,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateUserID INT NULL,
    UNIQUE KEY GroupName (SystemID, GroupName)
) DEFAULT CHARSET = utf8mb4;

-- The users of each group.
DROP TABLE IF EXISTS GroupMember;
CREATE TABLE GroupMember (
    GroupID INT NOT NULL,
    UserID INT NOT NULL,
    PRIMARY KEY (GroupID, UserID),
    KEY UserID (UserID)
) DEFAULT CHARSET = utf8mb4;

-- When the users' and the groups' information last changed (gsp_*UpdateTimeGet).
DROP TABLE IF EXISTS InfoUpdateTime;
CREATE TABLE InfoUpdateTime (
    SystemID SMALLINT NOT NULL,
    Kind VARCHAR(16) NOT NULL,
    UpdateTime DATETIME NOT NULL,
    PRIMARY KEY (SystemID, Kind)
) DEFAULT CHARSET = utf8mb4;

DELIMITER //

DROP PROCEDURE IF EXISTS bes_updated //
CREATE PROCEDURE bes_updated(IN SystemID SMALLINT, IN Kind VARCHAR(16))
BEGIN
    INSERT INTO InfoUpdateTime (SystemID, Kind, UpdateTime) VALUES (SystemID, Kind, NOW())
        ON DUPLICATE KEY UPDATE UpdateTime = NOW();
END //

DROP PROCEDURE IF EXISTS gsp_UserAdd //
CREATE PROCEDURE gsp_UserAdd(IN SystemID SMALLINT, IN MaxRegCount BIGINT, IN ValidFlag TINYINT,
    IN First VARCHAR(50), IN Pass VARCHAR(256), IN UserName VARCHAR(256), IN BackWorker TINYINT,
    IN UserNum VARCHAR(50), IN MachineUser TINYINT, IN MachineUserMax INT, IN ADLogin TINYINT,
    IN Permit BIGINT, IN DenyPermit BIGINT, IN Email VARCHAR(256), IN Middle VARCHAR(50),
    IN Last VARCHAR(50), IN Note VARCHAR(500), IN ADDomain VARCHAR(256), IN ADPassword VARCHAR(256),
    IN ADSync TINYINT, IN ADGUID VARCHAR(64), IN ProcUserID INT, OUT UserID INT)
BEGIN
    IF IFNULL(MaxRegCount, 0) > 0
        AND (SELECT COUNT(*) FROM UserInfo u WHERE u.SystemID = SystemID AND u.BackWorker = 0) >= MaxRegCount THEN
        CALL bes_raise(9, 'UserAddMaxErr');
    END IF;
    INSERT INTO UserInfo (SystemID, UserNum, UserName, First, Middle, Last, Password, Email, Note,
        ValidFlag, BackWorker, MachineUser, MachineUserMax, ADLogin, ADDomain, ADPassword, ADSync,
        ADGUID, Permission, DenyPermission, LastUpdatePW, UpdateUserID)
    VALUES (SystemID, UserNum, IFNULL(UserName, ''), IFNULL(First, ''), Middle, Last, IFNULL(Pass, ''),
        Email, Note, IFNULL(ValidFlag, 1), IFNULL(BackWorker, 0), IFNULL(MachineUser, 0),
        IFNULL(MachineUserMax, 0), IFNULL(ADLogin, 0), ADDomain, ADPassword, IFNULL(ADSync, 0), ADGUID,
        IFNULL(Permit, 0), IFNULL(DenyPermit, 0), NOW(), ProcUserID);
    SET UserID = LAST_INSERT_ID();
    CALL bes_updated(SystemID, 'User');
END //

-- One row (LoginID, Domain) for the user whose number is LoginName, none when there is no such
-- user. A user who logs in through the directory (ADLogin) gets -UserID and the domain: the
-- manager checks the password there. ExceptLogin: permissions whose holders may not log in.
DROP PROCEDURE IF EXISTS gsp_UserLogin //
CREATE PROCEDURE gsp_UserLogin(IN SystemID SMALLINT, IN Admin TINYINT, IN LoginName VARCHAR(256),
    IN Passwd VARCHAR(512), IN ExceptLogin BIGINT)
BEGIN
    DECLARE uid INT;
    DECLARE pw VARCHAR(256);
    DECLARE valid, ad TINYINT;
    DECLARE dom VARCHAR(256);
    DECLARE perm BIGINT;
    SELECT u.UserID, u.Password, u.ValidFlag, u.ADLogin, u.ADDomain,
        (u.Permission | IFNULL((SELECT BIT_OR(g.Permission) FROM GroupMember m JOIN GroupInfo g ON g.GroupID = m.GroupID
            WHERE m.UserID = u.UserID), 0))
        & ~(u.DenyPermission | IFNULL((SELECT BIT_OR(g.DenyPermission) FROM GroupMember m JOIN GroupInfo g ON g.GroupID = m.GroupID
            WHERE m.UserID = u.UserID), 0))
        INTO uid, pw, valid, ad, dom, perm
        FROM UserInfo u WHERE u.SystemID = SystemID AND u.UserNum LIKE LoginName ESCAPE '|' LIMIT 1;
    IF uid IS NOT NULL THEN
        IF ad = 0 AND NOT (pw COLLATE utf8mb4_bin LIKE IFNULL(Passwd, '') ESCAPE '|') THEN
            CALL bes_raise(7, 'UserNomatchPasswd');
        END IF;
        IF valid = 0 OR (IFNULL(Admin, 0) <> 0 AND (perm & (1 << 63)) = 0) THEN
            CALL bes_raise(2, 'UserNoAuthority');
        END IF;
        IF (perm & IFNULL(ExceptLogin, 0)) <> 0 THEN
            CALL bes_raise(20, 'UserExceptLoginUser');
        END IF;
        SELECT IF(ad = 0, uid, -uid) AS LoginID, IF(ad = 0, NULL, dom) AS Domain;
    END IF;
END //

DELIMITER ;

-- Contents, case files, evidence rules, classification

-- Server settings, machines, software, logs


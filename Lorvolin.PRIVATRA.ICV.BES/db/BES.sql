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

-- The text of an XML attribute value with its entities turned back.
DROP FUNCTION IF EXISTS bes_unxml //
CREATE FUNCTION bes_unxml(s LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(s, '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&') //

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

-- The video searches a user saved (gsp_UserVideoSearch*) and their conditions: one row per
-- condition of BaseManager.CreateVideoSearchParamToXML (No: the list, ListType: AND or OR list);
-- Param1 and Param2 keep their XML attribute text.
DROP TABLE IF EXISTS UserVideoSearch;
CREATE TABLE UserVideoSearch (
    SearchID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    UserID INT NOT NULL,
    Name VARCHAR(256) NOT NULL,
    Note VARCHAR(500) NULL,
    BetweenListPattern TINYINT NOT NULL DEFAULT 0,
    ContentsStatus INT NULL,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateUserID INT NULL,
    KEY UserID (UserID)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS UserVideoSearchItem;
CREATE TABLE UserVideoSearchItem (
    SearchID INT NOT NULL,
    No INT NOT NULL,
    Line INT NOT NULL,
    ListType TINYINT NOT NULL,
    ItemID INT NOT NULL,
    Param1 TEXT NULL,
    Param2 TEXT NULL,
    Col INT NOT NULL DEFAULT 0,
    PRIMARY KEY (SearchID, No, Line)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS FreeField;
CREATE TABLE FreeField (
    SystemID SMALLINT NOT NULL PRIMARY KEY,
    Field1 VARCHAR(256) NULL,
    Field2 VARCHAR(256) NULL,
    Field3 VARCHAR(256) NULL,
    Field4 VARCHAR(256) NULL,
    Field5 VARCHAR(256) NULL,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateUserID INT NULL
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
    DECLARE perm BIGINT UNSIGNED;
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

-- Users whose fields match the filters handed (NULL: any); strings are LIKE patterns (bes_like).
-- Permit / DenyPermit: users holding all these bits. The detail search adds the user's groups as
-- XML in GroupID (<Root><Group GroupID='n'/>...</Root>).
DROP PROCEDURE IF EXISTS bes_user_search //
CREATE PROCEDURE bes_user_search(IN Detail TINYINT, IN SystemID SMALLINT, IN Email VARCHAR(256),
    IN First VARCHAR(256), IN Middle VARCHAR(256), IN Last VARCHAR(256), IN UserName VARCHAR(512),
    IN UserNum VARCHAR(256), IN Note VARCHAR(1000), IN ValidFlag TINYINT, IN ADLogin TINYINT,
    IN MachineUser TINYINT, IN ADSync TINYINT, IN ADGUID VARCHAR(64), IN Permit BIGINT,
    IN DenyPermit BIGINT, IN StrCol INT)
BEGIN
    SELECT u.SystemID, u.UserID, u.UserNum, u.UserName, u.First, u.Middle, u.Last, u.Email, u.Note,
        u.ValidFlag, u.BackWorker, u.MachineUser, u.ADLogin, u.ADSync, u.ADGUID,
        IF(Detail, u.Password, NULL) AS Password, IF(Detail, u.ADDomain, NULL) AS ADDomain,
        IF(Detail, u.ADPassword, NULL) AS ADPassword, u.InsertDate, u.LastUpdatePW,
        u.Permission, u.DenyPermission,
        IF(Detail, (SELECT CONCAT('<Root>', GROUP_CONCAT(CONCAT('<Group GroupID=''', m.GroupID, '''/>') SEPARATOR ''), '</Root>')
            FROM GroupMember m WHERE m.UserID = u.UserID), NULL) AS GroupID
    FROM UserInfo u
    WHERE (SystemID IS NULL OR u.SystemID = SystemID)
        AND bes_like(u.Email, Email, StrCol) AND bes_like(u.First, First, StrCol)
        AND bes_like(u.Middle, Middle, StrCol) AND bes_like(u.Last, Last, StrCol)
        AND bes_like(u.UserName, UserName, StrCol) AND bes_like(u.UserNum, UserNum, StrCol)
        AND bes_like(u.Note, Note, StrCol)
        AND (ValidFlag IS NULL OR u.ValidFlag = ValidFlag) AND (ADLogin IS NULL OR u.ADLogin = ADLogin)
        AND (MachineUser IS NULL OR u.MachineUser = MachineUser) AND (ADSync IS NULL OR u.ADSync = ADSync)
        AND (ADGUID IS NULL OR u.ADGUID = ADGUID)
        AND (u.Permission & IFNULL(Permit, 0)) = IFNULL(Permit, 0)
        AND (u.DenyPermission & IFNULL(DenyPermit, 0)) = IFNULL(DenyPermit, 0)
    ORDER BY u.UserID;
END //

DROP PROCEDURE IF EXISTS gsp_UserSearch //
CREATE PROCEDURE gsp_UserSearch(IN SystemID SMALLINT, IN Email VARCHAR(256), IN First VARCHAR(256),
    IN Middle VARCHAR(256), IN Last VARCHAR(256), IN UserName VARCHAR(512), IN UserNum VARCHAR(256),
    IN Note VARCHAR(1000), IN ValidFlag TINYINT, IN ADLogin TINYINT, IN MachineUser TINYINT,
    IN ADSync TINYINT, IN ADGUID VARCHAR(64), IN Permit BIGINT, IN DenyPermit BIGINT, IN `Collate` INT,
    IN ProcUserID INT)
    CALL bes_user_search(0, SystemID, Email, First, Middle, Last, UserName, UserNum, Note, ValidFlag,
        ADLogin, MachineUser, ADSync, ADGUID, Permit, DenyPermit, `Collate`) //

DROP PROCEDURE IF EXISTS gsp_UserSearchDetail //
CREATE PROCEDURE gsp_UserSearchDetail(IN SystemID SMALLINT, IN Email VARCHAR(256), IN Note VARCHAR(1000),
    IN First VARCHAR(256), IN Middle VARCHAR(256), IN Last VARCHAR(256), IN UserName VARCHAR(512),
    IN UserNum VARCHAR(256), IN ValidFlag TINYINT, IN ADLogin TINYINT, IN MachineUser TINYINT,
    IN ADSync TINYINT, IN ADGUID VARCHAR(64), IN Permit BIGINT, IN DenyPermit BIGINT, IN `Collate` INT,
    IN ProcUserID INT)
    CALL bes_user_search(1, SystemID, Email, First, Middle, Last, UserName, UserNum, Note, ValidFlag,
        ADLogin, MachineUser, ADSync, ADGUID, Permit, DenyPermit, `Collate`) //

DROP PROCEDURE IF EXISTS gsp_UserDetailGet //
CREATE PROCEDURE gsp_UserDetailGet(IN SystemID SMALLINT, IN UserID INT, IN ProcUserID INT)
    SELECT u.UserID, u.SystemID, u.Email, u.First, u.Last, u.Middle, u.UserName, u.InsertDate,
        u.Password, u.UserNum AS UID, u.Note, u.LastUpdatePW, u.ValidFlag, u.ADLogin, u.ADDomain,
        u.ADPassword, u.MachineUser, u.ADSync, u.ADGUID, u.Permission, u.DenyPermission, u.BackWorker
    FROM UserInfo u WHERE u.SystemID = SystemID AND u.UserID = UserID //

-- Changes the fields handed (NULL: unchanged). A new password (Passwd) needs the old one when
-- OldPasswd is handed; with ADUserPasswordUpdate it is the directory password (ADPassword).
DROP PROCEDURE IF EXISTS gsp_UserInformationChange //
CREATE PROCEDURE gsp_UserInformationChange(IN SystemID SMALLINT, IN UserID INT, IN UserNum VARCHAR(50),
    IN First VARCHAR(50), IN Middle VARCHAR(50), IN Last VARCHAR(50), IN OldPasswd VARCHAR(256),
    IN Passwd VARCHAR(256), IN UserName VARCHAR(256), IN Email VARCHAR(256), IN Note VARCHAR(500),
    IN BackWorker TINYINT, IN MachineUser TINYINT, IN MachineUserMax INT, IN ADLogin TINYINT,
    IN ADDomain VARCHAR(256), IN ADPasswd VARCHAR(256), IN ValidFlag TINYINT, IN ADSync TINYINT,
    IN ADGUID VARCHAR(64), IN Permit BIGINT, IN DenyPermit BIGINT, IN ProcUserID INT,
    IN ADUserPasswordUpdate TINYINT)
BEGIN
    DECLARE pw VARCHAR(256);
    SELECT u.Password INTO pw FROM UserInfo u WHERE u.SystemID = SystemID AND u.UserID = UserID;
    IF pw IS NULL THEN
        CALL bes_raise(1, 'UserNoExist');
    END IF;
    IF IFNULL(ADUserPasswordUpdate, 0) = 0 AND Passwd IS NOT NULL AND OldPasswd IS NOT NULL
        AND NOT (pw COLLATE utf8mb4_bin = OldPasswd) THEN
        CALL bes_raise(7, 'UserNomatchPasswd');
    END IF;
    UPDATE UserInfo u SET
        u.UserNum = IFNULL(UserNum, u.UserNum), u.First = IFNULL(First, u.First),
        u.Middle = IFNULL(Middle, u.Middle), u.Last = IFNULL(Last, u.Last),
        u.UserName = IFNULL(UserName, u.UserName), u.Email = IFNULL(Email, u.Email),
        u.Note = IFNULL(Note, u.Note), u.BackWorker = IFNULL(BackWorker, u.BackWorker),
        u.MachineUser = IFNULL(MachineUser, u.MachineUser),
        u.MachineUserMax = IFNULL(MachineUserMax, u.MachineUserMax), u.ADLogin = IFNULL(ADLogin, u.ADLogin),
        u.ADDomain = IFNULL(ADDomain, u.ADDomain), u.ValidFlag = IFNULL(ValidFlag, u.ValidFlag),
        u.ADSync = IFNULL(ADSync, u.ADSync), u.ADGUID = IFNULL(ADGUID, u.ADGUID),
        u.Permission = IFNULL(Permit, u.Permission), u.DenyPermission = IFNULL(DenyPermit, u.DenyPermission),
        u.ADPassword = IF(IFNULL(ADUserPasswordUpdate, 0) <> 0, IFNULL(Passwd, u.ADPassword), IFNULL(ADPasswd, u.ADPassword)),
        u.LastUpdatePW = IF(IFNULL(ADUserPasswordUpdate, 0) = 0 AND Passwd IS NOT NULL, NOW(), u.LastUpdatePW),
        u.Password = IF(IFNULL(ADUserPasswordUpdate, 0) = 0, IFNULL(Passwd, u.Password), u.Password),
        u.UpdateUserID = ProcUserID
    WHERE u.UserID = UserID;
    CALL bes_updated(SystemID, 'User');
END //

-- Deletes the user with its group memberships and saved video searches.
DROP PROCEDURE IF EXISTS gsp_UserDel //
CREATE PROCEDURE gsp_UserDel(IN SystemID SMALLINT, IN ProcUserID INT, IN UserID INT)
BEGIN
    DELETE u FROM UserInfo u WHERE u.SystemID = SystemID AND u.UserID = UserID;
    IF ROW_COUNT() = 0 THEN
        CALL bes_raise(1, 'UserNoExist');
    END IF;
    DELETE m FROM GroupMember m WHERE m.UserID = UserID;
    DELETE i FROM UserVideoSearchItem i JOIN UserVideoSearch s ON s.SearchID = i.SearchID WHERE s.UserID = UserID;
    DELETE s FROM UserVideoSearch s WHERE s.UserID = UserID;
    CALL bes_updated(SystemID, 'User');
    CALL bes_updated(SystemID, 'Group');
END //

DROP PROCEDURE IF EXISTS gsp_UserInfoUpdateTimeGet //
CREATE PROCEDURE gsp_UserInfoUpdateTimeGet(IN SystemID SMALLINT, IN ProcUserID INT)
    SELECT t.UpdateTime AS UserInfoUpdateTime FROM InfoUpdateTime t WHERE t.SystemID = SystemID AND t.Kind = 'User' //

DROP PROCEDURE IF EXISTS gsp_GroupInfoUpdateTimeGet //
CREATE PROCEDURE gsp_GroupInfoUpdateTimeGet(IN SystemID SMALLINT, IN ProcUserID INT)
    SELECT t.UpdateTime AS GroupInfoUpdateTime FROM InfoUpdateTime t WHERE t.SystemID = SystemID AND t.Kind = 'Group' //

-- The IDs of an ID list (BaseManager.CreateIDXML: <Root><Args No='1' ID='n'/>...</Root>) into
-- the temporary table bes_ids.
DROP PROCEDURE IF EXISTS bes_id_list //
CREATE PROCEDURE bes_id_list(IN IdXml TEXT)
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT IFNULL(ExtractValue(IdXml, 'count(/Root/Args)'), 0);
    CREATE TEMPORARY TABLE IF NOT EXISTS bes_ids (ID INT NOT NULL PRIMARY KEY);
    DELETE FROM bes_ids;
    WHILE i <= n DO
        INSERT IGNORE INTO bes_ids VALUES (ExtractValue(IdXml, CONCAT('/Root/Args[', i, ']/@ID')));
        SET i = i + 1;
    END WHILE;
END //

-- The user's groups become the list handed.
DROP PROCEDURE IF EXISTS gsp_UserBelongGroupSet //
CREATE PROCEDURE gsp_UserBelongGroupSet(IN SystemID SMALLINT, IN UserID INT, IN Param TEXT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM UserInfo u WHERE u.SystemID = SystemID AND u.UserID = UserID) THEN
        CALL bes_raise(1, 'UserNoExist');
    END IF;
    CALL bes_id_list(Param);
    IF EXISTS (SELECT 1 FROM bes_ids b WHERE NOT EXISTS (SELECT 1 FROM GroupInfo g WHERE g.GroupID = b.ID AND g.SystemID = SystemID)) THEN
        CALL bes_raise(16, 'UserBelongGroupErr');
    END IF;
    DELETE m FROM GroupMember m WHERE m.UserID = UserID AND m.GroupID NOT IN (SELECT b.ID FROM bes_ids b);
    INSERT IGNORE INTO GroupMember (GroupID, UserID) SELECT b.ID, UserID FROM bes_ids b;
    CALL bes_updated(SystemID, 'User');
    CALL bes_updated(SystemID, 'Group');
END //

DROP PROCEDURE IF EXISTS gsp_UserGroupGet //
CREATE PROCEDURE gsp_UserGroupGet(IN SystemID SMALLINT, IN UserID INT, IN ProcUserID INT)
    SELECT m.GroupID FROM GroupMember m JOIN GroupInfo g ON g.GroupID = m.GroupID
    WHERE m.UserID = UserID AND g.SystemID = SystemID ORDER BY m.GroupID //

-- Video searches a user saved.

-- The conditions of a search (Param: BaseManager.CreateVideoSearchParamToXML) replace its own.
DROP PROCEDURE IF EXISTS bes_video_search_items //
CREATE PROCEDURE bes_video_search_items(IN SearchID INT, IN Param TEXT)
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT IFNULL(ExtractValue(Param, 'count(/Root/Args)'), 0);
    DECLARE a VARCHAR(32);
    DELETE v FROM UserVideoSearchItem v WHERE v.SearchID = SearchID;
    WHILE i <= n DO
        SET a = CONCAT('/Root/Args[', i, ']/@');
        INSERT INTO UserVideoSearchItem (SearchID, No, Line, ListType, ItemID, Param1, Param2, Col)
        VALUES (SearchID, ExtractValue(Param, CONCAT(a, 'No')), ExtractValue(Param, CONCAT(a, 'Line')),
            ExtractValue(Param, CONCAT(a, 'ListType')), ExtractValue(Param, CONCAT(a, 'ItemID')),
            IF(ExtractValue(Param, CONCAT('count(', a, 'Param1)')) > 0, ExtractValue(Param, CONCAT(a, 'Param1')), NULL),
            IF(ExtractValue(Param, CONCAT('count(', a, 'Param2)')) > 0, ExtractValue(Param, CONCAT(a, 'Param2')), NULL),
            ExtractValue(Param, CONCAT(a, 'Col')));
        SET i = i + 1;
    END WHILE;
END //

DROP PROCEDURE IF EXISTS gsp_UserVideoSearchAdd //
CREATE PROCEDURE gsp_UserVideoSearchAdd(IN SystemID SMALLINT, IN UserID INT, IN Name VARCHAR(256),
    IN RegMax INT, IN BetPattern TINYINT, IN ContStatus INT, IN Param TEXT, IN Note VARCHAR(500),
    IN ProcUserID INT, OUT SearchID INT)
BEGIN
    IF EXISTS (SELECT 1 FROM UserVideoSearch s WHERE s.UserID = UserID AND s.Name = Name) THEN
        CALL bes_raise(12, 'UserExistsCntSearch');
    END IF;
    IF IFNULL(RegMax, 0) > 0 AND (SELECT COUNT(*) FROM UserVideoSearch s WHERE s.UserID = UserID) >= RegMax THEN
        CALL bes_raise(17, 'UserContSearchMax');
    END IF;
    INSERT INTO UserVideoSearch (SystemID, UserID, Name, Note, BetweenListPattern, ContentsStatus, UpdateUserID)
    VALUES (SystemID, UserID, Name, Note, IFNULL(BetPattern, 0), ContStatus, ProcUserID);
    SET SearchID = LAST_INSERT_ID();
    CALL bes_video_search_items(SearchID, Param);
END //

-- Changes the name and note handed (NULL: unchanged); with Param the conditions, the pattern and
-- the status.
DROP PROCEDURE IF EXISTS gsp_UserVideoSearchChange //
CREATE PROCEDURE gsp_UserVideoSearchChange(IN SystemID SMALLINT, IN SearchID INT, IN Name VARCHAR(256),
    IN Note VARCHAR(500), IN BetPattern TINYINT, IN ContStatus INT, IN Param TEXT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM UserVideoSearch s WHERE s.SystemID = SystemID AND s.SearchID = SearchID) THEN
        CALL bes_raise(13, 'UserNoExistCntSearch');
    END IF;
    UPDATE UserVideoSearch s SET s.Name = IFNULL(Name, s.Name), s.Note = IFNULL(Note, s.Note),
        s.BetweenListPattern = IF(Param IS NULL, s.BetweenListPattern, IFNULL(BetPattern, 0)),
        s.ContentsStatus = IF(Param IS NULL, s.ContentsStatus, ContStatus), s.UpdateUserID = ProcUserID
    WHERE s.SearchID = SearchID;
    IF Param IS NOT NULL THEN
        CALL bes_video_search_items(SearchID, Param);
    END IF;
END //

DROP PROCEDURE IF EXISTS gsp_UserVideoSearchDel //
CREATE PROCEDURE gsp_UserVideoSearchDel(IN SystemID SMALLINT, IN SearchID INT, IN ProcUserID INT)
BEGIN
    DELETE s FROM UserVideoSearch s WHERE s.SystemID = SystemID AND s.SearchID = SearchID;
    IF ROW_COUNT() = 0 THEN
        CALL bes_raise(13, 'UserNoExistCntSearch');
    END IF;
    DELETE v FROM UserVideoSearchItem v WHERE v.SearchID = SearchID;
END //

-- The saved searches that match the filters (NULL: any; Name and Note are LIKE patterns) as one
-- XML value in an unnamed column, as UserManager.SearchVideoSearchParam reads it:
-- <Root><Search ...><List ListType='n'><Item .../>...</List>...</Search>...</Root>.
DROP PROCEDURE IF EXISTS gsp_UserVideoSearchSearch //
CREATE PROCEDURE gsp_UserVideoSearchSearch(IN SystemID SMALLINT, IN SearchID INT, IN `Collate` INT,
    IN UserID INT, IN Name VARCHAR(512), IN Note VARCHAR(1000), IN ProcUserID INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS bes_lists;
    CREATE TEMPORARY TABLE bes_lists AS
        SELECT v.SearchID, v.No, CONCAT('<List ListType=''', MIN(v.ListType), '''>',
            GROUP_CONCAT(CONCAT('<Item ItemID=''', v.ItemID, '''',
                IF(v.Param1 IS NULL, '', CONCAT(' Param1=''', v.Param1, '''')),
                IF(v.Param2 IS NULL, '', CONCAT(' Param2=''', v.Param2, '''')),
                ' StringCollate=''', v.Col, '''/>') ORDER BY v.Line SEPARATOR ''), '</List>') AS Xml
        FROM UserVideoSearchItem v GROUP BY v.SearchID, v.No;
    SELECT CONCAT('<Root>', GROUP_CONCAT(CONCAT('<Search UserSearchID=''', s.SearchID, ''' SystemID=''', s.SystemID,
            ''' UserID=''', s.UserID, ''' Name=''', bes_xml(s.Name), '''',
            IF(s.Note IS NULL, '', CONCAT(' Note=''', bes_xml(s.Note), '''')),
            ' InsertDate=''', DATE_FORMAT(s.InsertDate, '%Y-%m-%d %H:%i:%s'), '''',
            IF(s.ContentsStatus IS NULL, '', CONCAT(' ContentsStatus=''', s.ContentsStatus, '''')),
            ' BetweenListPattern=''', s.BetweenListPattern, '''>',
            IFNULL((SELECT GROUP_CONCAT(l.Xml ORDER BY l.No SEPARATOR '') FROM bes_lists l WHERE l.SearchID = s.SearchID), ''),
            '</Search>') ORDER BY s.SearchID SEPARATOR ''), '</Root>') AS ``
    FROM UserVideoSearch s
    WHERE (SystemID IS NULL OR s.SystemID = SystemID) AND (SearchID IS NULL OR s.SearchID = SearchID)
        AND (UserID IS NULL OR s.UserID = UserID)
        AND bes_like(s.Name, Name, `Collate`) AND bes_like(s.Note, Note, `Collate`);
    DROP TEMPORARY TABLE bes_lists;
END //

-- Groups

-- Groups whose fields match the filters handed (NULL: any); UserID: the groups of that user. The
-- detail search adds the members as XML in UserID (<Root><User UserID='n'/>...</Root>).
DROP PROCEDURE IF EXISTS bes_group_search //
CREATE PROCEDURE bes_group_search(IN Detail TINYINT, IN SystemID SMALLINT, IN Name VARCHAR(256),
    IN Note VARCHAR(1000), IN MachineGroup TINYINT, IN ADGroup TINYINT, IN ADSync TINYINT,
    IN ADGUID VARCHAR(64), IN UserID INT, IN StrCol INT)
    SELECT g.SystemID, g.GroupID, g.GroupName, g.Note, g.MachineGroup, g.ADGroup, g.ADSync, g.ADGUID,
        g.InsertDate, g.ADLastSync, g.ADDomain, g.ADUser, IF(Detail, g.ADPassword, NULL) AS ADPassword,
        g.ADSSL, g.Permission, g.DenyPermission,
        IF(Detail, (SELECT CONCAT('<Root>', GROUP_CONCAT(CONCAT('<User UserID=''', m.UserID, '''/>') SEPARATOR ''), '</Root>')
            FROM GroupMember m WHERE m.GroupID = g.GroupID), NULL) AS UserID
    FROM GroupInfo g
    WHERE (SystemID IS NULL OR g.SystemID = SystemID)
        AND bes_like(g.GroupName, Name, StrCol) AND bes_like(g.Note, Note, StrCol)
        AND (MachineGroup IS NULL OR g.MachineGroup = MachineGroup) AND (ADGroup IS NULL OR g.ADGroup = ADGroup)
        AND (ADSync IS NULL OR g.ADSync = ADSync) AND (ADGUID IS NULL OR g.ADGUID = ADGUID)
        AND (UserID IS NULL OR EXISTS (SELECT 1 FROM GroupMember m WHERE m.GroupID = g.GroupID AND m.UserID = UserID))
    ORDER BY g.GroupID //

DROP PROCEDURE IF EXISTS gsp_GroupInfoSearch //
CREATE PROCEDURE gsp_GroupInfoSearch(IN SystemID SMALLINT, IN Name VARCHAR(256), IN Note VARCHAR(1000),
    IN MachineGroup TINYINT, IN ADGroup TINYINT, IN ADSync TINYINT, IN ADGUID VARCHAR(64), IN UserID INT,
    IN StrCol INT)
    CALL bes_group_search(0, SystemID, Name, Note, MachineGroup, ADGroup, ADSync, ADGUID, UserID, StrCol) //

DROP PROCEDURE IF EXISTS gsp_GroupInfoSearchDetail //
CREATE PROCEDURE gsp_GroupInfoSearchDetail(IN SystemID SMALLINT, IN Name VARCHAR(256), IN Note VARCHAR(1000),
    IN MachineGroup TINYINT, IN ADGroup TINYINT, IN ADSync TINYINT, IN ADGUID VARCHAR(64), IN UserID INT,
    IN StrCol INT)
    CALL bes_group_search(1, SystemID, Name, Note, MachineGroup, ADGroup, ADSync, ADGUID, UserID, StrCol) //

-- A date and time as the managers write them (BesUtil.CreateDateString: yyyy-MM-dd HH:mm:ss:fff,
-- DateTime.ToString() of the server's culture, or ISO); NULL for the year-1 date of an unset
-- DateTime and when it is none of these.
DROP FUNCTION IF EXISTS bes_date //
CREATE FUNCTION bes_date(pText VARCHAR(64)) RETURNS DATETIME DETERMINISTIC
BEGIN
    DECLARE v_t VARCHAR(64) DEFAULT TRIM(REPLACE(pText, 'T', ' '));
    DECLARE v_d DATETIME DEFAULT NULL;
    DECLARE CONTINUE HANDLER FOR SQLWARNING, SQLEXCEPTION SET v_d = NULL;
    IF v_t IS NULL OR v_t = '' OR v_t LIKE '0001-%' THEN RETURN NULL; END IF;
    IF v_t REGEXP '^[0-9]{4}-.*:.*:.*:' THEN SET v_d = STR_TO_DATE(v_t, '%Y-%m-%d %H:%i:%s:%f');
    ELSEIF v_t REGEXP '^[0-9]{4}-' THEN SET v_d = CAST(v_t AS DATETIME);
    ELSEIF v_t REGEXP '^[0-9]{4}/' THEN SET v_d = STR_TO_DATE(v_t, '%Y/%c/%e %H:%i:%s');
    ELSEIF v_t REGEXP '(AM|PM)$' THEN SET v_d = STR_TO_DATE(v_t, '%c/%e/%Y %l:%i:%s %p');
    ELSEIF v_t REGEXP '^[0-9]{1,2}/' THEN SET v_d = STR_TO_DATE(v_t, '%c/%e/%Y %H:%i:%s');
    ELSEIF v_t REGEXP '^[0-9]{1,2}\\.' THEN SET v_d = STR_TO_DATE(v_t, '%e.%c.%Y %H:%i:%s');
    END IF;
    IF v_d IS NULL AND v_t REGEXP '^[0-9]{1,2}:' THEN SET v_d = CAST(CONCAT('2000-01-01 ', v_t) AS DATETIME); END IF;
    RETURN v_d;
END //

DROP PROCEDURE IF EXISTS gsp_GroupInfoAdd //
CREATE PROCEDURE gsp_GroupInfoAdd(IN SystemID SMALLINT, IN Name VARCHAR(50), IN MaxRegCount INT,
    IN MachineGroup TINYINT, IN ADGroup TINYINT, IN ADSync TINYINT, IN ADSSL TINYINT, IN Note VARCHAR(250),
    IN ADLastSync VARCHAR(32), IN ADDomain VARCHAR(256), IN ADUser VARCHAR(256), IN ADPassword VARCHAR(256),
    IN ADGUID VARCHAR(64), IN Permit BIGINT, IN DenyPermit BIGINT, IN ProcUserID INT, OUT GroupID INT)
BEGIN
    IF IFNULL(MaxRegCount, 0) > 0
        AND (SELECT COUNT(*) FROM GroupInfo g WHERE g.SystemID = SystemID) >= MaxRegCount THEN
        CALL bes_raise(308, 'GroupAddMaxErr');
    END IF;
    INSERT INTO GroupInfo (SystemID, GroupName, Note, MachineGroup, ADGroup, ADSync, ADLastSync, ADDomain,
        ADUser, ADPassword, ADSSL, ADGUID, Permission, DenyPermission, UpdateUserID)
    VALUES (SystemID, Name, Note, IFNULL(MachineGroup, 0), IFNULL(ADGroup, 0), IFNULL(ADSync, 0),
        bes_date(ADLastSync), ADDomain, ADUser, ADPassword, IFNULL(ADSSL, 0), ADGUID, IFNULL(Permit, 0),
        IFNULL(DenyPermit, 0), ProcUserID);
    SET GroupID = LAST_INSERT_ID();
    CALL bes_updated(SystemID, 'Group');
END //

-- Changes the fields handed (NULL: unchanged).
DROP PROCEDURE IF EXISTS gsp_GroupInfoChange //
CREATE PROCEDURE gsp_GroupInfoChange(IN SystemID SMALLINT, IN GroupID INT, IN Name VARCHAR(50),
    IN Note VARCHAR(250), IN MachineGroup TINYINT, IN ADGroup TINYINT, IN ADSync TINYINT,
    IN ADLastSync VARCHAR(32), IN ADDomain VARCHAR(256), IN ADUser VARCHAR(256), IN ADPassword VARCHAR(256),
    IN ADSSL TINYINT, IN ADGUID VARCHAR(64), IN Permit BIGINT, IN DenyPermit BIGINT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM GroupInfo g WHERE g.SystemID = SystemID AND g.GroupID = GroupID) THEN
        CALL bes_raise(301, 'GroupNoExist');
    END IF;
    UPDATE GroupInfo g SET
        g.GroupName = IFNULL(Name, g.GroupName), g.Note = IFNULL(Note, g.Note),
        g.MachineGroup = IFNULL(MachineGroup, g.MachineGroup), g.ADGroup = IFNULL(ADGroup, g.ADGroup),
        g.ADSync = IFNULL(ADSync, g.ADSync), g.ADLastSync = IFNULL(bes_date(ADLastSync), g.ADLastSync),
        g.ADDomain = IFNULL(ADDomain, g.ADDomain), g.ADUser = IFNULL(ADUser, g.ADUser),
        g.ADPassword = IFNULL(ADPassword, g.ADPassword), g.ADSSL = IFNULL(ADSSL, g.ADSSL),
        g.ADGUID = IFNULL(ADGUID, g.ADGUID), g.Permission = IFNULL(Permit, g.Permission),
        g.DenyPermission = IFNULL(DenyPermit, g.DenyPermission), g.UpdateUserID = ProcUserID
    WHERE g.GroupID = GroupID;
    CALL bes_updated(SystemID, 'Group');
END //

DROP PROCEDURE IF EXISTS gsp_GroupInfoDel //
CREATE PROCEDURE gsp_GroupInfoDel(IN SystemID SMALLINT, IN GroupID INT, IN ProcUserID INT)
BEGIN
    DELETE g FROM GroupInfo g WHERE g.SystemID = SystemID AND g.GroupID = GroupID;
    IF ROW_COUNT() = 0 THEN
        CALL bes_raise(301, 'GroupNoExist');
    END IF;
    DELETE m FROM GroupMember m WHERE m.GroupID = GroupID;
    CALL bes_updated(SystemID, 'Group');
    CALL bes_updated(SystemID, 'User');
END //

DROP PROCEDURE IF EXISTS gsp_GroupDetailInfoGet //
CREATE PROCEDURE gsp_GroupDetailInfoGet(IN SystemID SMALLINT, IN GroupID INT, IN ProcUserID INT)
    SELECT g.SystemID, g.GroupID, g.GroupName, g.Note, g.InsertDate, g.MachineGroup, g.ADGroup, g.ADSync,
        g.ADLastSync, g.ADDomain, g.ADUser, g.ADPassword, g.ADSSL, g.ADGUID, g.Permission, g.DenyPermission
    FROM GroupInfo g WHERE g.SystemID = SystemID AND g.GroupID = GroupID //

DROP PROCEDURE IF EXISTS gsp_GroupMemberGet //
CREATE PROCEDURE gsp_GroupMemberGet(IN SystemID SMALLINT, IN GroupID INT, IN ProcUserID INT)
    SELECT m.UserID FROM GroupMember m JOIN GroupInfo g ON g.GroupID = m.GroupID
    WHERE g.SystemID = SystemID AND m.GroupID = GroupID ORDER BY m.UserID //

-- The group's members become the list handed (XMLParam); with NoDeleteExist the members not in
-- it stay.
DROP PROCEDURE IF EXISTS gsp_BelongGroupSet //
CREATE PROCEDURE gsp_BelongGroupSet(IN SystemID SMALLINT, IN GroupID INT, IN XMLParam TEXT,
    IN NoDeleteExist TINYINT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM GroupInfo g WHERE g.SystemID = SystemID AND g.GroupID = GroupID) THEN
        CALL bes_raise(301, 'GroupNoExist');
    END IF;
    CALL bes_id_list(XMLParam);
    IF EXISTS (SELECT 1 FROM bes_ids b WHERE NOT EXISTS (SELECT 1 FROM UserInfo u WHERE u.UserID = b.ID)) THEN
        CALL bes_raise(1, 'UserNoExist');
    END IF;
    IF IFNULL(NoDeleteExist, 0) = 0 THEN
        DELETE m FROM GroupMember m WHERE m.GroupID = GroupID AND m.UserID NOT IN (SELECT b.ID FROM bes_ids b);
    END IF;
    INSERT IGNORE INTO GroupMember (GroupID, UserID) SELECT GroupID, b.ID FROM bes_ids b;
    CALL bes_updated(SystemID, 'Group');
    CALL bes_updated(SystemID, 'User');
END //

-- Free fields: the names of the five free fields of a system.

DROP PROCEDURE IF EXISTS gsp_FreeFieldSet //
CREATE PROCEDURE gsp_FreeFieldSet(IN SystemID SMALLINT, IN Field1 VARCHAR(256), IN Field2 VARCHAR(256),
    IN Field3 VARCHAR(256), IN Field4 VARCHAR(256), IN Field5 VARCHAR(256), IN ProcUserID INT)
    INSERT INTO FreeField (SystemID, Field1, Field2, Field3, Field4, Field5, UpdateUserID)
    VALUES (SystemID, Field1, Field2, Field3, Field4, Field5, ProcUserID)
    ON DUPLICATE KEY UPDATE Field1 = VALUES(Field1), Field2 = VALUES(Field2), Field3 = VALUES(Field3),
        Field4 = VALUES(Field4), Field5 = VALUES(Field5), UpdateUserID = VALUES(UpdateUserID) //

-- SystemID NULL: the free fields of every system.
DROP PROCEDURE IF EXISTS gsp_FreeFieldGet //
CREATE PROCEDURE gsp_FreeFieldGet(IN SystemID SMALLINT, IN ProcUserID INT)
    SELECT f.SystemID, f.Field1, f.Field2, f.Field3, f.Field4, f.Field5, f.InsertDate
    FROM FreeField f WHERE SystemID IS NULL OR f.SystemID = SystemID ORDER BY f.SystemID //

DELIMITER ;

-- Contents, case files, evidence rules, classification
-- A search handed no system ID (BesUtil.IsNullEmpty keeps a null one) searches every system.

-- Reloading drops the tables first (child tables, held by foreign keys, with them).
SET FOREIGN_KEY_CHECKS = 0;
DROP TABLE IF EXISTS Contents, ContentsAttr, ContentsPermit, ContentsEvidence, CaseFile, CaseFileContents, ContentsLock,
    ContentsSearchItem, EvidenceRule, EvidenceRuleDrive, EvidenceRulePermit, Classify, ClassifyPattern, ClassifyPatternType,
    ClassifyPatternBlng, ContentsParamList, PublishRule, ContentsPublish;
SET FOREIGN_KEY_CHECKS = 1;

-- The managers hand their lists to these procedures as XML: <Root> with one <Args .../> element
-- a row, its values in single-quoted attributes (BaseManager.Create*Param and Create*XML).
-- bes_args spreads one such document into tmp_Args (Doc, RowNo, Name, Value): one line an
-- attribute, rows numbered from 1 in document order, values decoded. Doc keeps two documents
-- of one call apart.
DELIMITER //
DROP PROCEDURE IF EXISTS bes_args //
CREATE PROCEDURE bes_args(IN pDoc VARCHAR(16), IN pXml LONGTEXT)
BEGIN
    DECLARE v_pos INT DEFAULT 1;
    DECLARE v_row INT DEFAULT 0;
    DECLARE v_end INT;
    DECLARE v_eq INT;
    DECLARE v_close INT;
    DECLARE v_quote CHAR(1);
    CREATE TEMPORARY TABLE IF NOT EXISTS tmp_Args (
        Doc VARCHAR(16) NOT NULL, RowNo INT NOT NULL, Name VARCHAR(64) NOT NULL, Value TEXT NULL,
        PRIMARY KEY (Doc, RowNo, Name));
    DELETE FROM tmp_Args WHERE tmp_Args.Doc = pDoc;
    elements: LOOP
        SET v_pos = LOCATE('<Args', IFNULL(pXml, ''), v_pos);
        IF v_pos = 0 THEN LEAVE elements; END IF;
        SET v_row = v_row + 1;
        SET v_pos = v_pos + 5;
        attrs: LOOP
            SET v_eq = LOCATE('=', pXml, v_pos);
            SET v_close = LOCATE('>', pXml, v_pos);
            IF v_eq = 0 OR (v_close > 0 AND v_close < v_eq) THEN
                SET v_pos = IF(v_close = 0, CHAR_LENGTH(pXml) + 1, v_close);
                LEAVE attrs;
            END IF;
            SET v_quote = SUBSTRING(pXml, v_eq + 1, 1);
            SET v_end = LOCATE(v_quote, pXml, v_eq + 2);
            IF v_end = 0 THEN LEAVE elements; END IF;
            INSERT INTO tmp_Args (Doc, RowNo, Name, Value) VALUES (pDoc, v_row,
                TRIM(REPLACE(REPLACE(REPLACE(SUBSTRING(pXml, v_pos, v_eq - v_pos), '\r', ''), '\n', ''), '\t', ' ')),
                bes_unxml(SUBSTRING(pXml, v_eq + 2, v_end - v_eq - 2)))
                ON DUPLICATE KEY UPDATE Value = VALUES(Value);
            SET v_pos = v_end + 1;
        END LOOP;
    END LOOP;
END //

-- A flag as the managers write it: True/False (bool.ToString) or 1/0.
DROP FUNCTION IF EXISTS bes_bit //
CREATE FUNCTION bes_bit(pText VARCHAR(16)) RETURNS TINYINT DETERMINISTIC
    RETURN CASE WHEN pText IS NULL OR pText = '' THEN NULL
                WHEN LOWER(pText) IN ('true', '1') THEN 1 ELSE 0 END //

DELIMITER ;

-- Contents: one row an entity (the Type 1 row of gsp_ContentsAdd); status and kind typed, the
-- counts of its redactions and publishings; every other value the managers send (Type 1 to 19,
-- as CreateAddEntityParam numbers them) one line an attribute in ContentsAttr, by (Type, No).
CREATE TABLE Contents (
    EContentsID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    Status INT NOT NULL DEFAULT 0,
    ContentsKind INT NOT NULL DEFAULT 0,
    RedactCnt INT NOT NULL DEFAULT 0,
    PublishCnt INT NOT NULL DEFAULT 0,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY (SystemID)
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE ContentsAttr (
    EContentsID INT NOT NULL,
    Type SMALLINT NOT NULL,
    No INT NOT NULL,
    Name VARCHAR(64) NOT NULL,
    Value TEXT NULL,
    PRIMARY KEY (EContentsID, Type, No, Name),
    KEY (Type, Name, Value(64)),
    FOREIGN KEY (EContentsID) REFERENCES Contents (EContentsID) ON DELETE CASCADE
);
-- Group (G) and user (U) permissions of a contents (Type 101 and 102), the evidence rules it
-- took them from (Type 100).
CREATE TABLE ContentsPermit (
    EContentsID INT NOT NULL,
    Kind CHAR(1) NOT NULL,
    ID INT NOT NULL,
    Permission BIGINT NOT NULL,
    PRIMARY KEY (EContentsID, Kind, ID, Permission),
    FOREIGN KEY (EContentsID) REFERENCES Contents (EContentsID) ON DELETE CASCADE
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE ContentsEvidence (
    EContentsID INT NOT NULL,
    EvidenceID INT NOT NULL,
    PRIMARY KEY (EContentsID, EvidenceID),
    FOREIGN KEY (EContentsID) REFERENCES Contents (EContentsID) ON DELETE CASCADE
);
-- Case files (unique by number in a system) and the contents linked to them.
CREATE TABLE CaseFile (
    CaseFileID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    Number VARCHAR(255) NOT NULL,
    Name VARCHAR(255) NULL,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY (SystemID, Number)
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE CaseFileContents (
    CaseFileID INT NOT NULL,
    EContentsID INT NOT NULL,
    UpdateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CaseFileID, EContentsID),
    FOREIGN KEY (CaseFileID) REFERENCES CaseFile (CaseFileID) ON DELETE CASCADE,
    FOREIGN KEY (EContentsID) REFERENCES Contents (EContentsID) ON DELETE CASCADE
);
-- Locks on contents: a shared lock lets other shared locks in, an exclusive one (no Share) none
-- of another user. A lock ends at Expire (DelaySec after it was taken or last updated); the
-- locks of linked contents taken with it name it as their ParentID.
CREATE TABLE ContentsLock (
    LockID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    EContentsID INT NOT NULL,
    LockKind INT NOT NULL,
    Share TINYINT NOT NULL,
    UserID INT NULL,
    Expire DATETIME NOT NULL,
    ParentID BIGINT NULL,
    KEY (SystemID, EContentsID),
    KEY (ParentID),
    FOREIGN KEY (EContentsID) REFERENCES Contents (EContentsID) ON DELETE CASCADE
);

DELIMITER //
-- Spreads a contents document (doc 'p') into tmp_Rows: one row an element with its Type, its
-- number among the rows of its type (Seq), the ID and Del of a change, and the values that
-- name an item of some types.
DROP PROCEDURE IF EXISTS bes_contents_rows //
CREATE PROCEDURE bes_contents_rows(IN pXml LONGTEXT)
BEGIN
    CALL bes_args('p', pXml);
    DROP TEMPORARY TABLE IF EXISTS tmp_Rows;
    CREATE TEMPORARY TABLE tmp_Rows (RowNo INT PRIMARY KEY)
        SELECT g.*, ROW_NUMBER() OVER (PARTITION BY g.Type ORDER BY g.RowNo) AS Seq, CAST(NULL AS SIGNED) AS No
        FROM (SELECT a.RowNo,
               CAST(MAX(CASE WHEN a.Name = 'Type' THEN a.Value END) AS SIGNED) AS Type,
               CAST(MAX(CASE WHEN a.Name = 'ID' THEN a.Value END) AS SIGNED) AS ID,
               bes_bit(MAX(CASE WHEN a.Name = 'Del' THEN a.Value END)) AS Del,
               CAST(MAX(CASE WHEN a.Name IN ('PortNo', 'Number', 'RequestID', 'HistoryNo') THEN a.Value END) AS SIGNED) AS ItemKey,
               CAST(MAX(CASE WHEN a.Name = 'StrmType' THEN a.Value END) AS SIGNED) AS StrmType,
               MAX(a.Name = 'IncrementRedact') AS IsCount
        FROM tmp_Args a WHERE a.Doc = 'p' GROUP BY a.RowNo) g;
END //

-- Sets a case file by number (made when missing, within pRegMax case files of the system) or
-- names it by pCaseFileID, and links the contents (when one is given) to it.
DROP PROCEDURE IF EXISTS bes_casefile_link //
CREATE PROCEDURE bes_casefile_link(IN pSystemID SMALLINT, IN pNumber VARCHAR(255), IN pName VARCHAR(255),
    IN pRegMax INT, IN pEContentsID INT, INOUT pCaseFileID INT)
BEGIN
    IF pCaseFileID IS NULL THEN
        SELECT MAX(f.CaseFileID) INTO pCaseFileID FROM CaseFile f WHERE f.SystemID = pSystemID AND f.Number = pNumber;
        IF pCaseFileID IS NULL THEN
            IF pRegMax > 0 AND (SELECT COUNT(*) FROM CaseFile f WHERE f.SystemID = pSystemID) >= pRegMax THEN
                CALL bes_raise(203, 'CaseFleMaxErr');
            END IF;
            INSERT INTO CaseFile (SystemID, Number, Name) VALUES (pSystemID, pNumber, IFNULL(pName, ''));
            SET pCaseFileID = LAST_INSERT_ID();
        END IF;
    ELSEIF NOT EXISTS (SELECT 1 FROM CaseFile f WHERE f.CaseFileID = pCaseFileID) THEN
        CALL bes_raise(201, 'CaseFileNoExists');
    END IF;
    IF IFNULL(pEContentsID, 0) <> 0 THEN
        IF NOT EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = pEContentsID) THEN
            CALL bes_raise(101, 'ContentsNoExist');
        END IF;
        INSERT INTO CaseFileContents (CaseFileID, EContentsID) VALUES (pCaseFileID, pEContentsID)
            ON DUPLICATE KEY UPDATE UpdateDate = CURRENT_TIMESTAMP;
        UPDATE CaseFile f SET f.UpdateDate = CURRENT_TIMESTAMP WHERE f.CaseFileID = pCaseFileID;
    END IF;
END //

-- Writes the rows of tmp_Rows into a contents: Type 1's status and kind into Contents, case
-- files (5: by ID, 14: by number within the RegMax of 15), evidence rules and permissions (100
-- to 102), redaction and publishing counts; every other value into ContentsAttr. An item is
-- named by its number among the rows of its type, by its port (8), number (10, 12, 13), stream
-- ID (11) or MP4 request (17); pChange: a change document, whose rows name their item by ID
-- and may delete it (Del) and whose Type 14 to 16 are the MP4 (17), clip history (19) and MP4
-- history (18) rows; otherwise new rows follow those of their type. pDelFileName: the name of
-- a file deleted.
DROP PROCEDURE IF EXISTS bes_contents_write //
CREATE PROCEDURE bes_contents_write(IN pSystemID SMALLINT, IN pEContentsID INT, IN pChange TINYINT,
    IN pEventsWrite TINYINT, OUT pDelFileName VARCHAR(255))
BEGIN
    DECLARE v_regMax INT;
    DECLARE v_row INT;
    DECLARE v_type INT;
    DECLARE v_del INT;
    DECLARE v_caseFile INT;
    DECLARE v_done INT DEFAULT 0;
    DECLARE cf CURSOR FOR SELECT r.RowNo, r.Type, IFNULL(r.Del, 0), IF(pChange, r.ID, r.ItemKey) FROM tmp_Rows r
        WHERE r.Type IN (5, 14) ORDER BY r.RowNo;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;

    UPDATE tmp_Rows r SET r.Type = 24 WHERE r.Type = 17 AND r.IsCount;
    IF pChange THEN
        UPDATE tmp_Rows r SET r.Type = CASE r.Type WHEN 14 THEN 17 WHEN 15 THEN 19 ELSE 18 END WHERE r.Type IN (14, 15, 16);
    END IF;
    IF NOT IFNULL(pEventsWrite, 1) THEN DELETE FROM tmp_Rows WHERE tmp_Rows.Type = 3; END IF;
    UPDATE tmp_Rows r SET r.No = CASE
        WHEN r.Type IN (1, 7) THEN 1
        WHEN r.Type IN (8, 13, 17) THEN COALESCE(r.ItemKey, r.ID)
        WHEN r.Type IN (10, 12) THEN IFNULL(r.StrmType, 0) * 1000 + COALESCE(r.ItemKey, r.ID)
        WHEN r.Type = 11 THEN IFNULL(r.StrmType, 0) * 1000 + r.ID
        WHEN pChange AND r.Type = 19 THEN r.ItemKey
        WHEN pChange AND r.Type <> 18 THEN r.ID
        ELSE r.Seq + IFNULL((SELECT MAX(x.No) FROM ContentsAttr x WHERE x.EContentsID = pEContentsID AND x.Type = r.Type), 0)
    END;

    UPDATE Contents c SET
        c.Status = IFNULL((SELECT CAST(a.Value AS SIGNED) FROM tmp_Args a JOIN tmp_Rows r ON r.RowNo = a.RowNo
            WHERE a.Doc = 'p' AND r.Type = 1 AND a.Name = 'Status' LIMIT 1), c.Status),
        c.ContentsKind = IFNULL((SELECT CAST(a.Value AS SIGNED) FROM tmp_Args a JOIN tmp_Rows r ON r.RowNo = a.RowNo
            WHERE a.Doc = 'p' AND r.Type = 1 AND a.Name = 'ContentsKind' LIMIT 1), c.ContentsKind),
        c.RedactCnt = c.RedactCnt + IFNULL((SELECT SUM(CAST(a.Value AS SIGNED)) FROM tmp_Args a JOIN tmp_Rows r ON r.RowNo = a.RowNo
            WHERE a.Doc = 'p' AND r.Type = 24 AND a.Name = 'IncrementRedact'), 0),
        c.PublishCnt = c.PublishCnt + IFNULL((SELECT SUM(CAST(a.Value AS SIGNED)) FROM tmp_Args a JOIN tmp_Rows r ON r.RowNo = a.RowNo
            WHERE a.Doc = 'p' AND r.Type = 24 AND a.Name = 'IncrementPublish'), 0),
        c.UpdateDate = CURRENT_TIMESTAMP
    WHERE c.EContentsID = pEContentsID;

    -- deleted items
    SELECT MAX(x.Value) INTO pDelFileName FROM ContentsAttr x JOIN tmp_Rows r ON r.Type = x.Type AND r.No = x.No
        WHERE x.EContentsID = pEContentsID AND x.Type = 6 AND x.Name = 'FileName' AND r.Del = 1;
    DELETE x FROM ContentsAttr x JOIN tmp_Rows r ON r.Type = x.Type AND r.No = x.No
        WHERE x.EContentsID = pEContentsID AND r.Del = 1;
    IF EXISTS (SELECT 1 FROM tmp_Rows r WHERE r.Type IN (100, 101, 102)) THEN
        DELETE FROM ContentsPermit WHERE ContentsPermit.EContentsID = pEContentsID;
        DELETE FROM ContentsEvidence WHERE ContentsEvidence.EContentsID = pEContentsID;
    END IF;

    -- values
    INSERT INTO ContentsAttr (EContentsID, Type, No, Name, Value)
        SELECT pEContentsID, r.Type, r.No, a.Name, a.Value FROM tmp_Rows r JOIN tmp_Args a ON a.Doc = 'p' AND a.RowNo = r.RowNo
        WHERE r.Type NOT IN (5, 14, 15, 24, 100, 101, 102) AND IFNULL(r.Del, 0) = 0 AND r.No IS NOT NULL
          AND a.Name NOT IN ('No', 'Type', 'Del', 'Edit') AND NOT (a.Name = 'ID' AND r.Type <> 11)
          AND NOT (r.Type = 1 AND a.Name IN ('Status', 'ContentsKind'))
        ON DUPLICATE KEY UPDATE Value = VALUES(Value);
    INSERT IGNORE INTO ContentsEvidence (EContentsID, EvidenceID)
        SELECT pEContentsID, CAST(a.Value AS SIGNED) FROM tmp_Rows r JOIN tmp_Args a ON a.Doc = 'p' AND a.RowNo = r.RowNo
        WHERE r.Type = 100 AND a.Name = 'FromEvidenceID';
    INSERT IGNORE INTO ContentsPermit (EContentsID, Kind, ID, Permission)
        SELECT pEContentsID, IF(r.Type = 101, 'G', 'U'), CAST(i.Value AS SIGNED), CAST(p.Value AS SIGNED)
        FROM tmp_Rows r JOIN tmp_Args i ON i.Doc = 'p' AND i.RowNo = r.RowNo AND i.Name IN ('GroupID', 'UserID')
                        JOIN tmp_Args p ON p.Doc = 'p' AND p.RowNo = r.RowNo AND p.Name = 'Permission'
        WHERE r.Type IN (101, 102);

    -- case files
    SELECT MAX(CAST(a.Value AS SIGNED)) INTO v_regMax FROM tmp_Rows r JOIN tmp_Args a ON a.Doc = 'p' AND a.RowNo = r.RowNo
        WHERE r.Type = 15 AND a.Name = 'RegMax';
    OPEN cf;
    links: LOOP
        FETCH cf INTO v_row, v_type, v_del, v_caseFile;
        IF v_done THEN LEAVE links; END IF;
        IF v_type = 5 AND v_del = 1 THEN
            DELETE FROM CaseFileContents WHERE CaseFileContents.CaseFileID = v_caseFile AND CaseFileContents.EContentsID = pEContentsID;
        ELSEIF v_type = 5 THEN
            IF v_caseFile IS NULL THEN
                SET v_caseFile = (SELECT CAST(a.Value AS SIGNED) FROM tmp_Args a WHERE a.Doc = 'p' AND a.RowNo = v_row AND a.Name = 'CaseFileID');
            END IF;
            CALL bes_casefile_link(pSystemID, NULL, NULL, NULL, pEContentsID, v_caseFile);
        ELSE
            SET v_caseFile = NULL;
            CALL bes_casefile_link(pSystemID,
                (SELECT a.Value FROM tmp_Args a WHERE a.Doc = 'p' AND a.RowNo = v_row AND a.Name = 'CaseFileNumber'),
                (SELECT a.Value FROM tmp_Args a WHERE a.Doc = 'p' AND a.RowNo = v_row AND a.Name = 'CaseFileName'),
                v_regMax, pEContentsID, v_caseFile);
        END IF;
    END LOOP;
    CLOSE cf;
END //
DELIMITER ;

DELIMITER //
-- Adds a contents from its Type 1 row (EContentID: the new ID), or, with ProcEContID, adds the
-- rows to that contents after clearing the kinds of rows its flags name. An MP4 request row
-- (Type 17) without a request ID gets a new one (RequestID). AutoLink: a previous contents
-- (PreLink) gets this one as its next. EventsWrite off: no event rows.
DROP PROCEDURE IF EXISTS gsp_ContentsAdd //
CREATE PROCEDURE gsp_ContentsAdd(IN SystemID SMALLINT, IN ProcEContID INT, IN AutoLink TINYINT, IN EventsWrite TINYINT,
    IN Param LONGTEXT, IN FileClear TINYINT, IN BookClear TINYINT, IN OfficerClear TINYINT, IN EventsClear TINYINT,
    IN FileInfoClear TINYINT, IN GPIOClear TINYINT, IN CaseFileClear TINYINT, IN DriveClear TINYINT,
    IN InputInfoClear TINYINT, IN StreamInfoClear TINYINT, IN PresetInfoClear TINYINT, IN ParamInfoClear TINYINT,
    IN LoginInfoClear TINYINT, IN ProcUserID INT, OUT EContentID INT, OUT RequestID BIGINT)
BEGIN
    DECLARE v_del VARCHAR(255);
    DECLARE v_pre INT;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    CALL bes_contents_rows(Param);
    START TRANSACTION;
    IF ProcEContID IS NULL THEN
        IF NOT EXISTS (SELECT 1 FROM tmp_Rows r WHERE r.Type = 1) THEN
            CALL bes_raise(103, 'ContentsAddEntityErr');
        END IF;
        INSERT INTO Contents (SystemID) VALUES (SystemID);
        SET EContentID = LAST_INSERT_ID();
    ELSE
        IF NOT EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = ProcEContID) THEN
            CALL bes_raise(101, 'ContentsNoExist');
        END IF;
        SET EContentID = ProcEContID;
        DELETE FROM ContentsAttr WHERE ContentsAttr.EContentsID = EContentID AND (
            (ContentsAttr.Type = 6 AND FileClear) OR (ContentsAttr.Type = 4 AND BookClear)
            OR (ContentsAttr.Type = 9 AND OfficerClear) OR (ContentsAttr.Type = 3 AND EventsClear)
            OR (ContentsAttr.Type = 7 AND FileInfoClear) OR (ContentsAttr.Type = 8 AND GPIOClear)
            OR (ContentsAttr.Type = 2 AND DriveClear) OR (ContentsAttr.Type = 10 AND InputInfoClear)
            OR (ContentsAttr.Type = 11 AND StreamInfoClear) OR (ContentsAttr.Type = 12 AND PresetInfoClear)
            OR (ContentsAttr.Type = 13 AND ParamInfoClear) OR (ContentsAttr.Type = 16 AND LoginInfoClear));
        IF CaseFileClear THEN DELETE FROM CaseFileContents WHERE CaseFileContents.EContentsID = EContentID; END IF;
    END IF;
    SELECT MAX(r.ItemKey) INTO RequestID FROM tmp_Rows r WHERE r.Type = 17;
    IF EXISTS (SELECT 1 FROM tmp_Rows r WHERE r.Type = 17 AND IFNULL(r.ItemKey, 0) = 0) THEN
        SET RequestID = 1 + IFNULL((SELECT MAX(CAST(x.Value AS SIGNED)) FROM ContentsAttr x WHERE x.Type = 17 AND x.Name = 'RequestID'), 0);
        UPDATE tmp_Rows r SET r.ItemKey = RequestID WHERE r.Type = 17 AND IFNULL(r.ItemKey, 0) = 0;
        UPDATE tmp_Args a SET a.Value = RequestID WHERE a.Doc = 'p' AND a.Name = 'RequestID'
            AND a.RowNo IN (SELECT r.RowNo FROM tmp_Rows r WHERE r.Type = 17 AND r.ItemKey = RequestID);
    END IF;
    CALL bes_contents_write(SystemID, EContentID, 0, EventsWrite, v_del);
    CALL bes_paramlist_add(SystemID, EContentID, -1);
    SET v_pre = (SELECT CAST(x.Value AS SIGNED) FROM ContentsAttr x WHERE x.EContentsID = EContentID AND x.Type = 1 AND x.Name = 'PreLink');
    IF AutoLink AND v_pre IS NOT NULL AND EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = v_pre) THEN
        INSERT INTO ContentsAttr (EContentsID, Type, No, Name, Value) VALUES (v_pre, 1, 1, 'NextLink', EContentID)
            ON DUPLICATE KEY UPDATE Value = VALUES(Value);
    END IF;
    COMMIT;
END //
DELIMITER ;

-- Where gsp_ContentsSearch finds the value of an item (ContentsSearchParam.ContentsSearchItemID):
-- the attribute Name of the rows of Type (of row No when given), compared as text (S), number
-- (N), flag (B), date (D), time (T) or both (DT). Items the procedure reads elsewhere (system,
-- kind, registration date, officer names, classifications, case files, groups, full text) are
-- not listed.
CREATE TABLE ContentsSearchItem (
    ItemID INT NOT NULL,
    Type SMALLINT NOT NULL,
    No INT NULL,
    Name VARCHAR(64) NOT NULL,
    Kind VARCHAR(2) NOT NULL,
    PRIMARY KEY (ItemID, Type, Name)
);
INSERT INTO ContentsSearchItem (ItemID, Type, No, Name, Kind) VALUES
    (103, 1, NULL, 'RecVersion', 'S'), (104, 1, NULL, 'MetaVersion', 'S'), (105, 1, NULL, 'TVSystem', 'S'),
    (106, 1, NULL, 'Title', 'S'), (107, 1, NULL, 'Note', 'S'), (108, 1, NULL, 'AddtoLib', 'D'),
    (109, 1, NULL, 'AddtoLib', 'T'), (110, 1, NULL, 'AddtoLib', 'DT'), (111, 1, NULL, 'Source', 'S'),
    (112, 1, NULL, 'Key1', 'S'), (113, 1, NULL, 'Key2', 'S'), (114, 1, NULL, 'Key3', 'S'),
    (115, 1, NULL, 'PreLink', 'N'), (116, 1, NULL, 'NextLink', 'N'),
    (170, 13, NULL, 'Number', 'N'), (171, 13, NULL, 'Param1', 'S'), (172, 13, NULL, 'Param2', 'S'),
    (173, 13, NULL, 'Param3', 'S'), (174, 13, NULL, 'Param4', 'S'), (175, 13, NULL, 'Param5', 'S'),
    (176, 13, NULL, 'Param6', 'S'), (177, 13, NULL, 'Param7', 'S'), (178, 13, NULL, 'Param8', 'S'),
    (179, 13, NULL, 'Param9', 'S'), (180, 13, NULL, 'Param10', 'S'),
    (200, 2, NULL, 'Path', 'S'), (201, 2, NULL, 'DriveID', 'N'),
    (300, 4, NULL, 'Field4', 'S'), (301, 4, NULL, 'Field5', 'S'), (302, 4, NULL, 'TimeStamp', 'D'),
    (303, 4, NULL, 'TimeStamp', 'T'), (304, 4, NULL, 'TimeStamp', 'DT'), (305, 4, NULL, 'Kind', 'S'),
    (306, 4, NULL, 'EDesc', 'S'), (307, 4, NULL, 'Frame', 'N'), (308, 4, NULL, 'MD5Key', 'S'),
    (400, 6, NULL, 'Kind', 'N'), (401, 6, NULL, 'FKey', 'S'), (402, 6, NULL, 'FileName', 'S'),
    (403, 6, NULL, 'Status', 'N'), (404, 6, NULL, 'RegStart', 'D'), (405, 6, NULL, 'RegStart', 'T'),
    (406, 6, NULL, 'RegStart', 'DT'), (407, 6, NULL, 'RegEnd', 'D'), (408, 6, NULL, 'RegEnd', 'T'),
    (409, 6, NULL, 'RegEnd', 'DT'), (410, 6, NULL, 'RegSource', 'S'), (411, 6, NULL, 'CompSize', 'N'),
    (600, 7, NULL, 'FileName', 'S'), (601, 7, NULL, 'TimeZone', 'S'), (602, 7, NULL, 'RecEvent', 'S'),
    (603, 7, NULL, 'StopEvent', 'S'), (604, 7, NULL, 'PreStart', 'D'), (605, 7, NULL, 'PreStart', 'T'),
    (606, 7, NULL, 'PreStart', 'DT'), (607, 7, NULL, 'RecStart', 'D'), (608, 7, NULL, 'RecStart', 'T'),
    (609, 7, NULL, 'RecStart', 'DT'), (610, 7, NULL, 'RecEnd', 'D'), (611, 7, NULL, 'RecEnd', 'T'),
    (612, 7, NULL, 'RecEnd', 'DT'), (613, 7, NULL, 'RecTime', 'N'), (614, 11, NULL, 'RecRate', 'S'),
    (615, 7, NULL, 'Interval', 'B'), (616, 7, NULL, 'Loop', 'B'), (617, 7, NULL, 'VCH', 'S'),
    (618, 7, NULL, 'VCH', 'S'), (619, 7, NULL, 'VCH', 'S'), (620, 7, NULL, 'VCH', 'S'), (621, 7, NULL, 'VCH', 'S'),
    (622, 7, NULL, 'ShiftStart', 'S'), (623, 7, NULL, 'ShiftEnd', 'S'), (624, 11, NULL, 'OSDSW', 'S'),
    (625, 11, NULL, 'OSDGpio', 'S'), (626, 11, NULL, 'OSDDate', 'S'), (627, 11, NULL, 'OSDPos', 'S'),
    (628, 7, NULL, 'RadTargetSpeed', 'N'), (629, 7, NULL, 'RadOwnSpeed', 'N'), (630, 7, NULL, 'RadUnit', 'S'),
    (631, 7, NULL, 'Field1', 'S'), (632, 7, NULL, 'Field2', 'S'), (633, 7, NULL, 'Field3', 'S'),
    (634, 7, NULL, 'Field4', 'S'), (635, 7, NULL, 'Field5', 'S'), (636, 7, NULL, 'LinkSource', 'S'),
    (637, 1, NULL, 'PreLink', 'N'), (638, 1, NULL, 'NextLink', 'N'),
    (700, 9, 1, 'First', 'S'), (701, 9, 1, 'Middle', 'S'), (702, 9, 1, 'Last', 'S'), (703, 9, 1, 'OID', 'S'),
    (750, 9, 2, 'First', 'S'), (751, 9, 2, 'Middle', 'S'), (752, 9, 2, 'Last', 'S'), (753, 9, 2, 'OID', 'S'),
    (800, 3, NULL, 'TimeStamp', 'D'), (801, 3, NULL, 'TimeStamp', 'T'), (802, 3, NULL, 'TimeStamp', 'DT'),
    (803, 3, NULL, 'GpioStatus', 'N'), (804, 3, NULL, 'RadTargetSpeed', 'N'), (805, 3, NULL, 'RadOwnSpeed', 'N'),
    (806, 3, NULL, 'GpsOwnSpeed', 'N'), (807, 3, NULL, 'GpsLatitude', 'S'), (808, 3, NULL, 'GpsLongitude', 'S'),
    (809, 3, NULL, 'VCH', 'S'), (810, 3, NULL, 'TimeSync', 'D'), (811, 3, NULL, 'TimeSync', 'T'),
    (812, 3, NULL, 'SpeedMtr', 'N'),
    (900, 8, NULL, 'PortNo', 'N'), (901, 8, NULL, 'PortSW', 'S'), (902, 8, NULL, 'AsnEV', 'S'),
    (903, 8, NULL, 'Name', 'S'), (904, 8, NULL, 'PortOsd', 'N'), (905, 8, NULL, 'Name', 'S'), (905, 7, NULL, 'RecEvent', 'S');

DELIMITER //
-- Whether a stored value matches a search item: both values given, it lies between them; only
-- the first, it equals it (a text item: is like it, bes_like, case-sensitive unless pCollate is 1); only the
-- second, it is not above it.
DROP FUNCTION IF EXISTS bes_match //
CREATE FUNCTION bes_match(pKind VARCHAR(2), pCollate INT, pValue TEXT, p1 TEXT, p2 TEXT) RETURNS TINYINT DETERMINISTIC
BEGIN
    DECLARE v TEXT DEFAULT pValue;
    IF v IS NULL OR (p1 IS NULL AND p2 IS NULL) THEN RETURN 0; END IF;
    IF pKind = 'S' THEN
        IF p2 IS NOT NULL AND p1 IS NOT NULL THEN RETURN v BETWEEN p1 AND p2; END IF;
        IF p1 IS NULL THEN RETURN v <= p2; END IF;
        RETURN bes_like(v, p1, IFNULL(pCollate, 0));
    END IF;
    IF pKind = 'B' THEN RETURN bes_bit(v) = bes_bit(IFNULL(p1, p2)); END IF;
    IF pKind = 'N' THEN
        RETURN IF(v REGEXP '^-?[0-9.]+$', CASE
            WHEN p1 IS NOT NULL AND p2 IS NOT NULL THEN CAST(v AS DECIMAL(30, 6)) BETWEEN CAST(p1 AS DECIMAL(30, 6)) AND CAST(p2 AS DECIMAL(30, 6))
            WHEN p1 IS NOT NULL THEN CAST(v AS DECIMAL(30, 6)) = CAST(p1 AS DECIMAL(30, 6))
            ELSE CAST(v AS DECIMAL(30, 6)) <= CAST(p2 AS DECIMAL(30, 6)) END, 0);
    END IF;
    SET v = CASE pKind WHEN 'D' THEN DATE(bes_date(v)) WHEN 'T' THEN TIME(bes_date(v)) ELSE bes_date(v) END;
    SET p1 = CASE pKind WHEN 'D' THEN DATE(bes_date(p1)) WHEN 'T' THEN TIME(bes_date(p1)) ELSE bes_date(p1) END;
    SET p2 = CASE pKind WHEN 'D' THEN DATE(bes_date(p2)) WHEN 'T' THEN TIME(bes_date(p2)) ELSE bes_date(p2) END;
    RETURN IFNULL(CASE WHEN p1 IS NOT NULL AND p2 IS NOT NULL THEN v BETWEEN p1 AND p2
                       WHEN p1 IS NOT NULL THEN v = p1 ELSE v <= p2 END, 0);
END //
DELIMITER ;

-- One line a contents with the values its lists show: the entity, its file information (Type
-- 7), officers 1 and 2, first drive path and main file (the first AV file, else the first file).
DROP VIEW IF EXISTS ContentsView;
CREATE VIEW ContentsView AS
SELECT c.SystemID, c.EContentsID, c.Status, c.ContentsKind, c.RedactCnt, c.PublishCnt, c.InsertDate, c.UpdateDate,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'Title' THEN x.Value END) AS Title,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'Note' THEN x.Value END) AS Note,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'Key1' THEN x.Value END) AS Key1,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'Key2' THEN x.Value END) AS Key2,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'Key3' THEN x.Value END) AS Key3,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'RecVersion' THEN x.Value END) AS RecVersion,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'MetaVersion' THEN x.Value END) AS MetaVersion,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'TVSystem' THEN x.Value END) AS TVSystem,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'FirmwareVersion' THEN x.Value END) AS FirmwareVersion,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'AddtoLib' THEN x.Value END) AS AddtoLib,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'Source' THEN x.Value END) AS Source,
    MAX(CASE WHEN x.Type = 1 AND x.Name = 'NoAutoDelete' THEN x.Value END) AS NoAutoDelete,
    CAST(NULLIF(MAX(CASE WHEN x.Type = 1 AND x.Name = 'PreLink' THEN x.Value END), '') AS SIGNED) AS PreEContentsID,
    CAST(NULLIF(MAX(CASE WHEN x.Type = 1 AND x.Name = 'NextLink' THEN x.Value END), '') AS SIGNED) AS NextEContentsID,
    bes_date(MAX(CASE WHEN x.Type = 7 AND x.Name = 'PreStart' THEN x.Value END)) AS PreRecST,
    bes_date(MAX(CASE WHEN x.Type = 7 AND x.Name = 'RecStart' THEN x.Value END)) AS RecST,
    bes_date(MAX(CASE WHEN x.Type = 7 AND x.Name = 'RecEnd' THEN x.Value END)) AS RecET,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'RecTime' THEN x.Value END) AS RecDR,
    MAX(CASE WHEN x.Type = 11 AND x.Name = 'RecRate' THEN x.Value END) AS RecRate,
    bes_bit(MAX(CASE WHEN x.Type = 7 AND x.Name = 'Interval' THEN x.Value END)) AS RecInterval,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'Field1' THEN x.Value END) AS Field1,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'Field2' THEN x.Value END) AS Field2,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'Field3' THEN x.Value END) AS Field3,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'Field4' THEN x.Value END) AS Field4,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'Field5' THEN x.Value END) AS Field5,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'TimeZone' THEN x.Value END) AS TZone,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'TimeZone2' THEN x.Value END) AS TZone2,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'TimeZoneGmt' THEN x.Value END) AS TZoneGmt,
    MAX(CASE WHEN x.Type = 7 AND x.Name = 'ShiftStart' THEN x.Value END) AS ShiftStart,
    MAX(CASE WHEN x.Type = 9 AND x.No = 1 AND x.Name = 'OID' THEN x.Value END) AS Ofc1OID,
    MAX(CASE WHEN x.Type = 9 AND x.No = 2 AND x.Name = 'OID' THEN x.Value END) AS Ofc2OID,
    NULLIF(CONCAT_WS(' ', MAX(CASE WHEN x.Type = 9 AND x.No = 1 AND x.Name = 'First' THEN x.Value END),
        MAX(CASE WHEN x.Type = 9 AND x.No = 1 AND x.Name = 'Middle' THEN x.Value END),
        MAX(CASE WHEN x.Type = 9 AND x.No = 1 AND x.Name = 'Last' THEN x.Value END)), '') AS Ofc1Name,
    NULLIF(CONCAT_WS(' ', MAX(CASE WHEN x.Type = 9 AND x.No = 2 AND x.Name = 'First' THEN x.Value END),
        MAX(CASE WHEN x.Type = 9 AND x.No = 2 AND x.Name = 'Middle' THEN x.Value END),
        MAX(CASE WHEN x.Type = 9 AND x.No = 2 AND x.Name = 'Last' THEN x.Value END)), '') AS Ofc2Name,
    (SELECT d.Value FROM ContentsAttr d WHERE d.EContentsID = c.EContentsID AND d.Type = 2 AND d.Name = 'Path' ORDER BY d.No LIMIT 1) AS Path,
    (SELECT CAST(d.Value AS SIGNED) FROM ContentsAttr d WHERE d.EContentsID = c.EContentsID AND d.Type = 2 AND d.Name = 'DriveID' ORDER BY d.No LIMIT 1) AS DriveID,
    (SELECT f.Value FROM ContentsAttr f LEFT JOIN ContentsAttr k ON k.EContentsID = f.EContentsID AND k.Type = 6 AND k.No = f.No AND k.Name = 'Kind'
        WHERE f.EContentsID = c.EContentsID AND f.Type = 6 AND f.Name = 'FileName' ORDER BY IFNULL(k.Value, '') <> '2', f.No LIMIT 1) AS FileName,
    (SELECT f.Value FROM ContentsAttr f LEFT JOIN ContentsAttr k ON k.EContentsID = f.EContentsID AND k.Type = 6 AND k.No = f.No AND k.Name = 'Kind'
        WHERE f.EContentsID = c.EContentsID AND f.Type = 6 AND f.Name = 'FKey' ORDER BY IFNULL(k.Value, '') <> '2', f.No LIMIT 1) AS FileKey,
    EXISTS (SELECT 1 FROM ContentsAttr k WHERE k.EContentsID = c.EContentsID AND k.Type = 6 AND k.Name = 'Kind' AND k.Value = '2') AS MainVideo
FROM Contents c LEFT JOIN ContentsAttr x ON x.EContentsID = c.EContentsID AND x.Type IN (1, 7, 9, 11)
GROUP BY c.EContentsID;

-- The classifications of contents: their bookmarks of kind user input (99) with an event type.
DROP VIEW IF EXISTS ContentsTag;
CREATE VIEW ContentsTag AS
SELECT x.EContentsID, x.No, x.Value AS Tag, d.Value AS TagDesc
FROM ContentsAttr x JOIN ContentsAttr k ON k.EContentsID = x.EContentsID AND k.Type = 4 AND k.No = x.No AND k.Name = 'Kind' AND k.Value = '99'
    LEFT JOIN ContentsAttr d ON d.EContentsID = x.EContentsID AND d.Type = 4 AND d.No = x.No AND d.Name = 'EDesc'
WHERE x.Type = 4 AND x.Name = 'EType' AND x.Value <> '';

DELIMITER //
-- One step of a search's sums (tmp_SearchH: the item's hits, L: the list, G: the group, T: the
-- whole): pDst gets its source (L from H, G from L, T from G) when pOp is NULL, keeps what is
-- in both when pOp is 0 (SearchPattern: and), takes both when 1 (or).
DROP PROCEDURE IF EXISTS bes_search_fold //
CREATE PROCEDURE bes_search_fold(IN pDst CHAR(1), IN pOp INT)
BEGIN
    IF pDst = 'L' THEN
        IF pOp IS NULL THEN DELETE FROM tmp_SearchL; END IF;
        IF pOp = 0 THEN DELETE FROM tmp_SearchL WHERE tmp_SearchL.ID NOT IN (SELECT h.ID FROM tmp_SearchH h);
        ELSE INSERT IGNORE INTO tmp_SearchL SELECT h.ID FROM tmp_SearchH h; END IF;
    ELSEIF pDst = 'G' THEN
        IF pOp IS NULL THEN DELETE FROM tmp_SearchG; END IF;
        IF pOp = 0 THEN DELETE FROM tmp_SearchG WHERE tmp_SearchG.ID NOT IN (SELECT l.ID FROM tmp_SearchL l);
        ELSE INSERT IGNORE INTO tmp_SearchG SELECT l.ID FROM tmp_SearchL l; END IF;
    ELSE
        IF pOp IS NULL THEN DELETE FROM tmp_SearchT; END IF;
        IF pOp = 0 THEN DELETE FROM tmp_SearchT WHERE tmp_SearchT.ID NOT IN (SELECT g.ID FROM tmp_SearchG g);
        ELSE INSERT IGNORE INTO tmp_SearchT SELECT g.ID FROM tmp_SearchG g; END IF;
    END IF;
END //

-- The contents of tmp_SearchU that match one search item (into tmp_SearchH).
DROP PROCEDURE IF EXISTS bes_search_item //
CREATE PROCEDURE bes_search_item(IN pItem INT, IN p1 TEXT, IN p2 TEXT, IN pCollate INT)
BEGIN
    DELETE FROM tmp_SearchH;
    IF pItem = 0 THEN
        INSERT IGNORE INTO tmp_SearchH SELECT x.EContentsID FROM ContentsAttr x JOIN tmp_SearchU u ON u.ID = x.EContentsID
            WHERE bes_like(x.Value, CONCAT('%', p1, '%'), IFNULL(pCollate, 0));
    ELSEIF pItem IN (100, 102, 117, 118, 704, 754, 10001) THEN
        INSERT IGNORE INTO tmp_SearchH SELECT v.EContentsID FROM ContentsView v JOIN tmp_SearchU u ON u.ID = v.EContentsID
            WHERE CASE pItem
                WHEN 100 THEN bes_match('N', pCollate, v.SystemID, p1, p2)
                WHEN 102 THEN bes_match('N', pCollate, v.ContentsKind, p1, p2)
                WHEN 117 THEN bes_match('D', pCollate, v.InsertDate, p1, p2)
                WHEN 118 THEN bes_match('T', pCollate, v.InsertDate, p1, p2)
                WHEN 704 THEN bes_match('S', pCollate, v.Ofc1Name, p1, p2)
                WHEN 754 THEN bes_match('S', pCollate, v.Ofc2Name, p1, p2)
                ELSE bes_match('N', pCollate, DATEDIFF(CURRENT_DATE, v.RecST), p1, p2) END;
    ELSEIF pItem IN (350, 351) THEN
        INSERT IGNORE INTO tmp_SearchH SELECT t.EContentsID FROM ContentsTag t JOIN tmp_SearchU u ON u.ID = t.EContentsID
            WHERE bes_match('S', pCollate, IF(pItem = 350, t.Tag, t.TagDesc), p1, p2);
    ELSEIF pItem IN (500, 501) THEN
        INSERT IGNORE INTO tmp_SearchH SELECT l.EContentsID FROM CaseFileContents l JOIN tmp_SearchU u ON u.ID = l.EContentsID
            JOIN CaseFile f ON f.CaseFileID = l.CaseFileID
            WHERE bes_match('S', pCollate, IF(pItem = 500, f.Name, f.Number), p1, p2);
    ELSEIF pItem = 10000 THEN
        INSERT IGNORE INTO tmp_SearchH SELECT p.EContentsID FROM ContentsPermit p JOIN tmp_SearchU u ON u.ID = p.EContentsID
            WHERE p.Kind = 'G' AND bes_match('N', pCollate, p.ID, p1, p2);
    ELSE
        INSERT IGNORE INTO tmp_SearchH SELECT x.EContentsID FROM ContentsSearchItem i
            JOIN ContentsAttr x ON x.Type = i.Type AND x.Name = i.Name AND (i.No IS NULL OR x.No = i.No)
            JOIN tmp_SearchU u ON u.ID = x.EContentsID
            WHERE i.ItemID = pItem AND bes_match(i.Kind, pCollate, x.Value, p1, p2);
    END IF;
END //

-- Contents of the system in the status ContStatus (any of its bits) that match the conditions of
-- Param (BaseManager.CreateSearchParam: groups of lists of items, each joined to the next by
-- its Pattern, 0 and, 1 or), MP4 contents only with SearchMP4, within DevideTargetIDs when given.
-- One row a contents (by ID) with its ItemCount, and one more a classification and a case file;
-- past MaxLimit only the count and the IDs (onlyHitCount, id).
DROP PROCEDURE IF EXISTS gsp_ContentsSearch //
CREATE PROCEDURE gsp_ContentsSearch(IN SystemID SMALLINT, IN MaxLimit INT, IN ContStatus INT, IN Param LONGTEXT,
    IN ProcUserID INT, IN SearchAV3 TINYINT, IN SearchMP4 TINYINT, IN CanDevideResult TINYINT,
    IN DevideTargetIDs TEXT, IN ExcludeDivideUnmanaged TINYINT, IN boSplitIncludeCtrlFlag TINYINT)
BEGIN
    DECLARE v_no INT;
    DECLARE v_st INT;
    DECLARE v_ed INT;
    DECLARE v_item INT;
    DECLARE v_p1 TEXT;
    DECLARE v_p2 TEXT;
    DECLARE v_col INT;
    DECLARE v_pattern INT;
    DECLARE v_itemOp INT;
    DECLARE v_listOp INT;
    DECLARE v_groupOp INT;
    DECLARE v_inGroup INT DEFAULT 0;
    DECLARE v_groupEmpty INT;
    DECLARE v_total INT DEFAULT 0;
    DECLARE v_count INT;
    DECLARE v_done INT DEFAULT 0;
    DECLARE cur CURSOR FOR SELECT t.No, t.ST, t.ED, t.ID, t.P1, t.P2, t.Col, t.Pattern FROM tmp_SearchCond t ORDER BY t.TNo;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;

    DROP TEMPORARY TABLE IF EXISTS tmp_SearchU, tmp_SearchH, tmp_SearchL, tmp_SearchG, tmp_SearchT, tmp_SearchCond;
    CREATE TEMPORARY TABLE tmp_SearchU (ID INT PRIMARY KEY)
        SELECT c.EContentsID AS ID FROM Contents c
        WHERE (SystemID IS NULL OR c.SystemID = SystemID) AND (ContStatus IS NULL OR (c.Status & ContStatus) <> 0)
          AND (IFNULL(SearchMP4, 0) OR c.ContentsKind <> 7)
          AND (DevideTargetIDs IS NULL OR FIND_IN_SET(c.EContentsID, REPLACE(DevideTargetIDs, ' ', '')) > 0);
    CREATE TEMPORARY TABLE tmp_SearchH (ID INT PRIMARY KEY);
    CREATE TEMPORARY TABLE tmp_SearchL (ID INT PRIMARY KEY);
    CREATE TEMPORARY TABLE tmp_SearchG (ID INT PRIMARY KEY);
    CREATE TEMPORARY TABLE tmp_SearchT (ID INT PRIMARY KEY);
    CALL bes_args('q', Param);
    CREATE TEMPORARY TABLE tmp_SearchCond
        SELECT CAST(MAX(CASE WHEN a.Name = 'TNo' THEN a.Value END) AS SIGNED) AS TNo,
               CAST(MAX(CASE WHEN a.Name = 'No' THEN a.Value END) AS SIGNED) AS No,
               CAST(MAX(CASE WHEN a.Name = 'ST' THEN a.Value END) AS SIGNED) AS ST,
               CAST(MAX(CASE WHEN a.Name = 'ED' THEN a.Value END) AS SIGNED) AS ED,
               CAST(MAX(CASE WHEN a.Name = 'ID' THEN a.Value END) AS SIGNED) AS ID,
               REPLACE(MAX(CASE WHEN a.Name = 'Param1' THEN a.Value END), '''''', '''') AS P1,
               REPLACE(MAX(CASE WHEN a.Name = 'Param2' THEN a.Value END), '''''', '''') AS P2,
               CAST(MAX(CASE WHEN a.Name = 'Col' THEN a.Value END) AS SIGNED) AS Col,
               CAST(MAX(CASE WHEN a.Name = 'Pattern' THEN a.Value END) AS SIGNED) AS Pattern
        FROM tmp_Args a WHERE a.Doc = 'q' GROUP BY a.RowNo;

    IF NOT EXISTS (SELECT 1 FROM tmp_SearchCond t WHERE t.No > 0) THEN
        INSERT INTO tmp_SearchT SELECT u.ID FROM tmp_SearchU u;
    ELSE
        OPEN cur;
        conds: LOOP
            FETCH cur INTO v_no, v_st, v_ed, v_item, v_p1, v_p2, v_col, v_pattern;
            IF v_done THEN LEAVE conds; END IF;
            IF v_no = 0 AND v_st = 1 THEN
                SET v_inGroup = 1, v_groupEmpty = 1, v_listOp = NULL;
            ELSEIF v_no = 0 AND v_ed = 1 THEN
                CALL bes_search_fold('T', IF(v_total, IFNULL(v_groupOp, 0), NULL));
                SET v_inGroup = 0, v_total = 1;
            ELSEIF v_no = 0 AND v_inGroup THEN
                SET v_listOp = v_pattern;
            ELSEIF v_no = 0 THEN
                SET v_groupOp = v_pattern;
            ELSE
                CALL bes_search_item(v_item, v_p1, v_p2, v_col);
                CALL bes_search_fold('L', IF(v_st = 1, NULL, IFNULL(v_itemOp, 0)));
                SET v_itemOp = v_pattern;
                IF v_ed = 1 THEN
                    CALL bes_search_fold('G', IF(v_groupEmpty, NULL, IFNULL(v_listOp, 0)));
                    SET v_groupEmpty = 0;
                END IF;
            END IF;
        END LOOP;
        CLOSE cur;
    END IF;

    SET v_count = (SELECT COUNT(*) FROM tmp_SearchT);
    IF IFNULL(MaxLimit, 0) > 0 AND v_count > MaxLimit THEN
        SELECT v_count AS onlyHitCount, t.ID AS id FROM tmp_SearchT t ORDER BY t.ID;
    ELSE
        SELECT v.SystemID, v.EContentsID, v.PreRecST, v.RecST, v.RecET, v.RecDR, v.RecRate, v.RecInterval,
               v.Ofc1Name, v.Ofc2Name, v.Field1, v.Field2, v.Field3, v.Field4, v.Field5, v.TZone, v.TZone2, v.TZoneGmt,
               v.Path, v.FileName, v.PreEContentsID, v.NextEContentsID, NULL AS LinkID, NULL AS LinkSortNo,
               NULL AS Classify, NULL AS CaseFile, v.ContentsKind, v.MainVideo, 0 AS SubVideo, NULL AS Note,
               NULL AS Duration, v.InsertDate, v.RecVersion AS recVersion, v.RedactCnt, v.PublishCnt,
               v.Status AS ContentsStatus, v_count AS ItemCount, 0 AS Part
        FROM ContentsView v JOIN tmp_SearchT t ON t.ID = v.EContentsID
        UNION ALL
        SELECT c.SystemID, c.EContentsID, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
               NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, x.Tag, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
               NULL, NULL, NULL, NULL, NULL, 1
        FROM Contents c JOIN tmp_SearchT t ON t.ID = c.EContentsID JOIN ContentsTag x ON x.EContentsID = c.EContentsID
        UNION ALL
        SELECT c.SystemID, c.EContentsID, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
               NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, f.Number, NULL, NULL, NULL, NULL, NULL, NULL,
               NULL, NULL, NULL, NULL, NULL, 2
        FROM Contents c JOIN tmp_SearchT t ON t.ID = c.EContentsID
            JOIN CaseFileContents l ON l.EContentsID = c.EContentsID JOIN CaseFile f ON f.CaseFileID = l.CaseFileID
        ORDER BY EContentsID, Part;
    END IF;
END //
DELIMITER ;

DELIMITER //
-- Whether another user than pUserID holds a lock on the contents that a new lock (shared when
-- pShare) can't stand beside.
DROP FUNCTION IF EXISTS bes_locked //
CREATE FUNCTION bes_locked(pEContentsID INT, pShare TINYINT, pUserID INT) RETURNS TINYINT NOT DETERMINISTIC READS SQL DATA
    RETURN EXISTS (SELECT 1 FROM ContentsLock l WHERE l.EContentsID = pEContentsID AND l.Expire > NOW()
        AND NOT (l.UserID <=> pUserID) AND NOT (l.Share AND IFNULL(pShare, 0))) //

-- Locks a contents for DelaySec seconds (LockID: the lock). A lock of another user that the
-- new one can't stand beside refuses it (ContentsLocking). LinkLock: the contents linked
-- before and after it are locked with it; MP4LinkLock: the MP4 contents made from it.
DROP PROCEDURE IF EXISTS gsp_ContentsLock //
CREATE PROCEDURE gsp_ContentsLock(IN SystemID SMALLINT, IN EContentsID INT, IN LockKind INT, IN DelaySec INT,
    IN Share TINYINT, IN LinkLock TINYINT, IN MP4LinkLock TINYINT, OUT LockID BIGINT, IN ProcUserID INT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    IF NOT EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = EContentsID) THEN
        CALL bes_raise(101, 'ContentsNoExist');
    END IF;
    START TRANSACTION;
    DROP TEMPORARY TABLE IF EXISTS tmp_LockSet;
    CREATE TEMPORARY TABLE tmp_LockSet (ID INT PRIMARY KEY) SELECT EContentsID AS ID;
    IF LinkLock THEN
        INSERT IGNORE INTO tmp_LockSet SELECT CAST(x.Value AS SIGNED) FROM ContentsAttr x
            WHERE x.EContentsID = EContentsID AND x.Type = 1 AND x.Name IN ('PreLink', 'NextLink') AND x.Value REGEXP '^[0-9]+$'
              AND EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = CAST(x.Value AS SIGNED));
    END IF;
    IF MP4LinkLock THEN
        INSERT IGNORE INTO tmp_LockSet SELECT CAST(x.Value AS SIGNED) FROM ContentsAttr x
            WHERE x.EContentsID = EContentsID AND x.Type = 17 AND x.Name = 'MP4EContentsID' AND x.Value REGEXP '^[0-9]+$'
              AND EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = CAST(x.Value AS SIGNED));
    END IF;
    SELECT COUNT(*) INTO LockID FROM Contents c JOIN tmp_LockSet s ON s.ID = c.EContentsID FOR UPDATE;
    DELETE FROM ContentsLock WHERE ContentsLock.Expire <= NOW();
    IF EXISTS (SELECT 1 FROM tmp_LockSet s WHERE bes_locked(s.ID, Share, ProcUserID)) THEN
        CALL bes_raise(138, 'ContentsLocking');
    END IF;
    INSERT INTO ContentsLock (SystemID, EContentsID, LockKind, Share, UserID, Expire)
        VALUES (SystemID, EContentsID, LockKind, IFNULL(Share, 0), ProcUserID, NOW() + INTERVAL IFNULL(DelaySec, 0) SECOND);
    SET LockID = LAST_INSERT_ID();
    INSERT INTO ContentsLock (SystemID, EContentsID, LockKind, Share, UserID, Expire, ParentID)
        SELECT SystemID, s.ID, LockKind, IFNULL(Share, 0), ProcUserID, NOW() + INTERVAL IFNULL(DelaySec, 0) SECOND, LockID
        FROM tmp_LockSet s WHERE s.ID <> EContentsID;
    COMMIT;
END //
DELIMITER ;

DELIMITER //
-- Whether the contents could be locked so (ContentsLocking when not); locks nothing.
DROP PROCEDURE IF EXISTS gsp_ContentsIsLock //
CREATE PROCEDURE gsp_ContentsIsLock(IN SystemID SMALLINT, IN EContentsID INT, IN LockKind INT, IN Share TINYINT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = EContentsID) THEN
        CALL bes_raise(101, 'ContentsNoExist');
    END IF;
    IF bes_locked(EContentsID, Share, ProcUserID) THEN
        CALL bes_raise(138, 'ContentsLocking');
    END IF;
END //

-- Keeps a lock (and those taken with it) for DelaySec seconds more from now; ContentsNolock
-- when it has ended.
DROP PROCEDURE IF EXISTS gsp_ContentsLockUpdate //
CREATE PROCEDURE gsp_ContentsLockUpdate(IN LockID BIGINT, IN DelaySec INT, IN ProcUserID INT)
BEGIN
    UPDATE ContentsLock l SET l.Expire = NOW() + INTERVAL IFNULL(DelaySec, 0) SECOND
        WHERE (l.LockID = LockID OR l.ParentID = LockID) AND l.Expire > NOW();
    IF ROW_COUNT() = 0 THEN
        CALL bes_raise(139, 'ContentsNolock');
    END IF;
END //

-- Ends a lock and those taken with it; ContentsNolock when there is none.
DROP PROCEDURE IF EXISTS gsp_ContentsUnlock //
CREATE PROCEDURE gsp_ContentsUnlock(IN LockID BIGINT, IN ProcUserID INT)
BEGIN
    DELETE FROM ContentsLock WHERE ContentsLock.LockID = LockID OR ContentsLock.ParentID = LockID;
    IF ROW_COUNT() = 0 THEN
        CALL bes_raise(139, 'ContentsNolock');
    END IF;
END //

-- The contents a lock holds (it and those taken with it).
DROP PROCEDURE IF EXISTS gsp_ContentsGetLocked //
CREATE PROCEDURE gsp_ContentsGetLocked(IN LockID BIGINT, IN ProcUserID INT)
    SELECT l.SystemID, l.EContentsID, l.LockID FROM ContentsLock l
    WHERE (l.LockID = LockID OR l.ParentID = LockID) AND l.Expire > NOW() ORDER BY l.LockID //
DELIMITER ;

DELIMITER //
-- Sets a case file by its number: makes it when the system has none of that number (within
-- RegMax case files, CaseFleMaxErr past it), gives it Name when one is given, and links the
-- contents EntityID to it. CaseFileID: the case file.
DROP PROCEDURE IF EXISTS gsp_CaseFileSet //
CREATE PROCEDURE gsp_CaseFileSet(IN SystemID SMALLINT, IN Number VARCHAR(255), IN RegMax INT, IN Name VARCHAR(255),
    IN ProcUserID INT, IN EntityID INT, OUT CaseFileID INT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    START TRANSACTION;
    SET CaseFileID = NULL;
    CALL bes_casefile_link(SystemID, Number, Name, RegMax, EntityID, CaseFileID);
    IF IFNULL(Name, '') <> '' THEN
        UPDATE CaseFile f SET f.Name = Name, f.UpdateDate = CURRENT_TIMESTAMP WHERE f.CaseFileID = CaseFileID;
    END IF;
    COMMIT;
END //

-- Gives a case file the name and number given (a NULL keeps it); CaseFileNoExists when there
-- is no such case file.
DROP PROCEDURE IF EXISTS gsp_CaseFileChange //
CREATE PROCEDURE gsp_CaseFileChange(IN SystemID SMALLINT, IN CaseFileID INT, IN Name VARCHAR(255), IN Number VARCHAR(255), IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM CaseFile f WHERE f.CaseFileID = CaseFileID AND f.SystemID = SystemID) THEN
        CALL bes_raise(201, 'CaseFileNoExists');
    END IF;
    UPDATE CaseFile f SET f.Name = IFNULL(Name, f.Name), f.Number = IFNULL(NULLIF(TRIM(Number), ''), f.Number),
        f.UpdateDate = CURRENT_TIMESTAMP WHERE f.CaseFileID = CaseFileID;
END //

-- Deletes a case file; with CheckAssgin, not while contents are linked to it (CaseFileExistsAsgn).
DROP PROCEDURE IF EXISTS gsp_CaseFileDel //
CREATE PROCEDURE gsp_CaseFileDel(IN SystemID SMALLINT, IN CaseFileID INT, IN CheckAssgin TINYINT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM CaseFile f WHERE f.CaseFileID = CaseFileID AND f.SystemID = SystemID) THEN
        CALL bes_raise(201, 'CaseFileNoExists');
    END IF;
    IF CheckAssgin AND EXISTS (SELECT 1 FROM CaseFileContents l WHERE l.CaseFileID = CaseFileID) THEN
        CALL bes_raise(206, 'CaseFileExistsAsgn');
    END IF;
    DELETE FROM CaseFile WHERE CaseFile.CaseFileID = CaseFileID;
END //

-- The case files of the system whose name and number are like those given (all when NULL;
-- case-sensitive unless Collate is 1), by number.
DROP PROCEDURE IF EXISTS gsp_CaseFileSearch //
CREATE PROCEDURE gsp_CaseFileSearch(IN SystemID SMALLINT, IN Name VARCHAR(255), IN Number VARCHAR(255), IN `Collate` INT, IN ProcUserID INT)
    SELECT f.SystemID, f.CaseFileID, f.Number FROM CaseFile f
    WHERE (SystemID IS NULL OR f.SystemID = SystemID)
      AND (Name IS NULL OR bes_match('S', `Collate`, f.Name, Name, NULL))
      AND (Number IS NULL OR bes_match('S', `Collate`, f.Number, Number, NULL))
    ORDER BY f.Number, f.CaseFileID //

-- The contents linked to a case file, with their drive and how long they are kept.
DROP PROCEDURE IF EXISTS gsp_GetCaseFileLinkContents //
CREATE PROCEDURE gsp_GetCaseFileLinkContents(IN SystemID SMALLINT, IN CaseFileID INT)
    SELECT l.EContentsID, l.UpdateDate, bes_retention(l.EContentsID) IS NULL AS Unlimited,
           IFNULL(bes_retention(l.EContentsID), 0) AS Retention, IFNULL(n.DriveAttr, 0) AS NextDriveAttr, IFNULL(v.DriveID, 0) AS DriveID
    FROM CaseFileContents l JOIN CaseFile f ON f.CaseFileID = l.CaseFileID JOIN ContentsView v ON v.EContentsID = l.EContentsID
    LEFT JOIN DriveRollover ro ON ro.DriveID = v.DriveID LEFT JOIN Drive n ON n.DriveID = ro.NextDrive
    WHERE l.CaseFileID = CaseFileID AND (SystemID IS NULL OR f.SystemID = SystemID)
    ORDER BY l.EContentsID //

-- Links every contents a lock holds to every case file one of them is linked to.
DROP PROCEDURE IF EXISTS gsp_ContentsMergeCaseFile //
CREATE PROCEDURE gsp_ContentsMergeCaseFile(IN LockID BIGINT, IN ProcUserID INT)
    INSERT IGNORE INTO CaseFileContents (CaseFileID, EContentsID)
    SELECT DISTINCT l.CaseFileID, k2.EContentsID
    FROM ContentsLock k1 JOIN CaseFileContents l ON l.EContentsID = k1.EContentsID
        JOIN ContentsLock k2 ON (k2.LockID = LockID OR k2.ParentID = LockID)
    WHERE (k1.LockID = LockID OR k1.ParentID = LockID) //
DELIMITER ;

-- Evidence rules: which contents they take (the criteria Bookmark, Classify, Field1 to 5,
-- Officer1 and 2, Shift, ContentsKind; empty ones take any), how long those are kept (Retention,
-- days; a contents no rule takes is kept without limit), on which drives, with which user (U)
-- and group (G) permissions (member IDs and rights of each entry No).
CREATE TABLE EvidenceRule (
    EvidenceID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    Name VARCHAR(255) NULL,
    Priority INT NOT NULL DEFAULT 0,
    ImpossibleDel TINYINT NOT NULL DEFAULT 0,
    Retention INT NOT NULL DEFAULT 0,
    Bookmark VARCHAR(255) NULL,
    Classify VARCHAR(255) NULL,
    Field1 VARCHAR(255) NULL, Field2 VARCHAR(255) NULL, Field3 VARCHAR(255) NULL, Field4 VARCHAR(255) NULL, Field5 VARCHAR(255) NULL,
    Officer1 VARCHAR(255) NULL,
    Officer2 VARCHAR(255) NULL,
    Shift VARCHAR(255) NULL,
    InvalidFlag TINYINT NOT NULL DEFAULT 0,
    ContentsKind INT NULL,
    PermissionDisabled TINYINT NOT NULL DEFAULT 0,
    DriveDisabled TINYINT NOT NULL DEFAULT 0,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY (SystemID)
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE EvidenceRuleDrive (
    EvidenceID INT NOT NULL,
    No INT NOT NULL,
    DriveID INT NOT NULL,
    PRIMARY KEY (EvidenceID, No),
    FOREIGN KEY (EvidenceID) REFERENCES EvidenceRule (EvidenceID) ON DELETE CASCADE
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE EvidenceRulePermit (
    EvidenceID INT NOT NULL,
    Kind CHAR(1) NOT NULL,
    No INT NOT NULL,
    MemberID INT NULL,
    Permission BIGINT NULL,
    KEY (EvidenceID, Kind, No),
    FOREIGN KEY (EvidenceID) REFERENCES EvidenceRule (EvidenceID) ON DELETE CASCADE
);

DELIMITER //
-- Writes the drives (CreateEvidenceDriveXML) and permissions (CreateEvidencePermit) of a rule.
DROP PROCEDURE IF EXISTS bes_evidence_lists //
CREATE PROCEDURE bes_evidence_lists(IN pEvidenceID INT, IN pDrives LONGTEXT, IN pPermit LONGTEXT)
BEGIN
    IF pDrives IS NOT NULL THEN
        DELETE FROM EvidenceRuleDrive WHERE EvidenceRuleDrive.EvidenceID = pEvidenceID;
        CALL bes_args('d', pDrives);
        INSERT IGNORE INTO EvidenceRuleDrive (EvidenceID, No, DriveID)
            SELECT pEvidenceID, a.RowNo, CAST(a.Value AS SIGNED) FROM tmp_Args a WHERE a.Doc = 'd' AND a.Name = 'DriveID';
    END IF;
    IF pPermit IS NOT NULL THEN
        DELETE FROM EvidenceRulePermit WHERE EvidenceRulePermit.EvidenceID = pEvidenceID;
        CALL bes_args('r', pPermit);
        INSERT INTO EvidenceRulePermit (EvidenceID, Kind, No, MemberID, Permission)
            SELECT pEvidenceID, IF(v.Name LIKE 'User%', 'U', 'G'), CAST(n.Value AS SIGNED),
                   IF(v.Name IN ('UserID', 'GroupID'), CAST(v.Value AS SIGNED), NULL),
                   IF(v.Name IN ('UserID', 'GroupID'), NULL, CAST(v.Value AS SIGNED))
            FROM tmp_Args v JOIN tmp_Args n ON n.Doc = 'r' AND n.RowNo = v.RowNo AND n.Name = 'No'
            WHERE v.Doc = 'r' AND v.Name IN ('UserID', 'GroupID', 'UserPermissionID', 'GroupPermissionID');
    END IF;
END //

-- Adds an evidence rule (EvidenceID: the new rule), within RegMax rules of the system
-- (ContentsAddEvdMaxErr past it).
DROP PROCEDURE IF EXISTS gsp_EvidenceRuleAdd //
CREATE PROCEDURE gsp_EvidenceRuleAdd(IN SystemID SMALLINT, IN Priority INT, IN Impossible TINYINT, IN Retention INT,
    IN Name VARCHAR(255), IN Drives LONGTEXT, IN Bookmark VARCHAR(255), IN Classify VARCHAR(255),
    IN Field1 VARCHAR(255), IN Field2 VARCHAR(255), IN Field3 VARCHAR(255), IN Field4 VARCHAR(255), IN Field5 VARCHAR(255),
    IN Officer1 VARCHAR(255), IN Officer2 VARCHAR(255), IN Shift VARCHAR(255), IN Permit LONGTEXT, IN Invalid TINYINT,
    IN ContentsKind INT, IN PermissionDisabled TINYINT, IN DriveDisabled TINYINT, IN ProcUserID INT,
    OUT EvidenceID INT, IN RegMax INT, IN CheckDrive TINYINT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    IF IFNULL(RegMax, 0) > 0 AND (SELECT COUNT(*) FROM EvidenceRule r WHERE r.SystemID = SystemID) >= RegMax THEN
        CALL bes_raise(173, 'ContentsAddEvdMaxErr');
    END IF;
    START TRANSACTION;
    INSERT INTO EvidenceRule (SystemID, Name, Priority, ImpossibleDel, Retention, Bookmark, Classify, Field1, Field2, Field3,
        Field4, Field5, Officer1, Officer2, Shift, InvalidFlag, ContentsKind, PermissionDisabled, DriveDisabled)
    VALUES (SystemID, Name, IFNULL(Priority, 0), IFNULL(Impossible, 0), IFNULL(Retention, 0), Bookmark, Classify, Field1, Field2,
        Field3, Field4, Field5, Officer1, Officer2, Shift, IFNULL(Invalid, 0), ContentsKind, IFNULL(PermissionDisabled, 0),
        IFNULL(DriveDisabled, 0));
    SET EvidenceID = LAST_INSERT_ID();
    CALL bes_evidence_lists(EvidenceID, Drives, Permit);
    COMMIT;
END //

-- Changes an evidence rule (ContentsChangeEvdErr when there is none): with its values (Priority
-- given) the rule becomes them.
DROP PROCEDURE IF EXISTS gsp_EvidenceRuleChange //
CREATE PROCEDURE gsp_EvidenceRuleChange(IN SystemID SMALLINT, IN EvidenceID INT, IN Priority INT, IN Impossible TINYINT,
    IN Retention INT, IN Drives LONGTEXT, IN Bookmark VARCHAR(255), IN Name VARCHAR(255), IN Classify VARCHAR(255),
    IN Field1 VARCHAR(255), IN Field2 VARCHAR(255), IN Field3 VARCHAR(255), IN Field4 VARCHAR(255), IN Field5 VARCHAR(255),
    IN Officer1 VARCHAR(255), IN Officer2 VARCHAR(255), IN Shift VARCHAR(255), IN Invalid TINYINT, IN ContentsKind INT,
    IN PermissionDisabled TINYINT, IN DriveDisabled TINYINT, IN Permit LONGTEXT, IN ProcUserID INT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    IF NOT EXISTS (SELECT 1 FROM EvidenceRule r WHERE r.EvidenceID = EvidenceID AND r.SystemID = SystemID) THEN
        CALL bes_raise(151, 'ContentsChangeEvdErr');
    END IF;
    START TRANSACTION;
    IF Priority IS NOT NULL THEN
        UPDATE EvidenceRule r SET r.Name = Name, r.Priority = Priority, r.ImpossibleDel = IFNULL(Impossible, 0),
            r.Retention = IFNULL(Retention, 0), r.Bookmark = Bookmark, r.Classify = Classify, r.Field1 = Field1,
            r.Field2 = Field2, r.Field3 = Field3, r.Field4 = Field4, r.Field5 = Field5, r.Officer1 = Officer1,
            r.Officer2 = Officer2, r.Shift = Shift, r.InvalidFlag = IFNULL(Invalid, 0), r.ContentsKind = ContentsKind,
            r.PermissionDisabled = IFNULL(PermissionDisabled, 0), r.DriveDisabled = IFNULL(DriveDisabled, 0)
        WHERE r.EvidenceID = EvidenceID;
        CALL bes_evidence_lists(EvidenceID, Drives, Permit);
    END IF;
    UPDATE EvidenceRule r SET r.UpdateDate = CURRENT_TIMESTAMP WHERE r.EvidenceID = EvidenceID;
    COMMIT;
END //

-- Deletes an evidence rule (ContentsDelEvdErr when there is none); the contents it took keep
-- their permissions.
DROP PROCEDURE IF EXISTS gsp_EvidenceRuleDel //
CREATE PROCEDURE gsp_EvidenceRuleDel(IN SystemID SMALLINT, IN EvidenceID INT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM EvidenceRule r WHERE r.EvidenceID = EvidenceID AND r.SystemID = SystemID) THEN
        CALL bes_raise(150, 'ContentsDelEvdErr');
    END IF;
    DELETE FROM ContentsEvidence WHERE ContentsEvidence.EvidenceID = EvidenceID;
    DELETE FROM EvidenceRule WHERE EvidenceRule.EvidenceID = EvidenceID;
END //

-- The rules of the system that match the values given (text: LIKE them), by priority: one row a
-- rule, a drive, a user and a group entry (with its rights).
DROP PROCEDURE IF EXISTS gsp_EvidenceRuleSearch //
CREATE PROCEDURE gsp_EvidenceRuleSearch(IN SystemID SMALLINT, IN EvidenceID INT, IN Name VARCHAR(255), IN Priority INT,
    IN Bookmark VARCHAR(255), IN Classify VARCHAR(255), IN Field1 VARCHAR(255), IN Field2 VARCHAR(255), IN Field3 VARCHAR(255),
    IN Field4 VARCHAR(255), IN Field5 VARCHAR(255), IN Officer1 VARCHAR(255), IN Officer2 VARCHAR(255), IN Shift VARCHAR(255),
    IN Impossible TINYINT, IN Retention INT, IN Invalid TINYINT, IN ProcUserID INT, IN ContentsKind INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_Rules;
    CREATE TEMPORARY TABLE tmp_Rules SELECT r.* FROM EvidenceRule r
    WHERE (SystemID IS NULL OR r.SystemID = SystemID) AND (EvidenceID IS NULL OR r.EvidenceID = EvidenceID)
      AND (Name IS NULL OR r.Name LIKE Name) AND (Priority IS NULL OR r.Priority = Priority)
      AND (Bookmark IS NULL OR r.Bookmark LIKE Bookmark) AND (Classify IS NULL OR r.Classify LIKE Classify)
      AND (Field1 IS NULL OR r.Field1 LIKE Field1) AND (Field2 IS NULL OR r.Field2 LIKE Field2)
      AND (Field3 IS NULL OR r.Field3 LIKE Field3) AND (Field4 IS NULL OR r.Field4 LIKE Field4)
      AND (Field5 IS NULL OR r.Field5 LIKE Field5) AND (Officer1 IS NULL OR r.Officer1 LIKE Officer1)
      AND (Officer2 IS NULL OR r.Officer2 LIKE Officer2) AND (Shift IS NULL OR r.Shift LIKE Shift)
      AND (Impossible IS NULL OR r.ImpossibleDel = Impossible) AND (Retention IS NULL OR r.Retention = Retention)
      AND (Invalid IS NULL OR r.InvalidFlag = Invalid) AND (ContentsKind IS NULL OR r.ContentsKind = ContentsKind);
    SELECT r.SystemID, r.EvidenceID, r.Name, r.Priority, r.ImpossibleDel, r.Retention, r.Bookmark, r.Classify, r.Field1, r.Field2,
           r.Field3, r.Field4, r.Field5, r.Officer1, r.Officer2, r.Shift, r.InvalidFlag, r.ContentsKind, r.PermissionDisabled,
           r.DriveDisabled, r.InsertDate, d.DriveID, dv.Path, ro.Name AS DriveName, IFNULL(ro.Unlimited, 0) AS Unlimited,
           IFNULL(ro.Retention, 0) AS DriveRetention, IFNULL(ro.NextDrive, 0) AS NextDrive, p.EvidenceUserID, p.UserID, p.UserPermission, p.EvidenceGroupID, p.GroupID, p.GroupPermission
    FROM tmp_Rules r
    LEFT JOIN (SELECT e.EvidenceID, e.No, e.DriveID FROM EvidenceRuleDrive e
               UNION ALL SELECT t.EvidenceID, NULL, NULL FROM tmp_Rules t) d ON d.EvidenceID = r.EvidenceID
    LEFT JOIN Drive dv ON dv.DriveID = d.DriveID LEFT JOIN DriveRollover ro ON ro.DriveID = d.DriveID
    LEFT JOIN (SELECT m.EvidenceID, IF(m.Kind = 'U', m.No, NULL) AS EvidenceUserID, IF(m.Kind = 'U', m.MemberID, NULL) AS UserID,
                      IF(m.Kind = 'U', p.Rights, NULL) AS UserPermission, IF(m.Kind = 'G', m.No, NULL) AS EvidenceGroupID,
                      IF(m.Kind = 'G', m.MemberID, NULL) AS GroupID, IF(m.Kind = 'G', p.Rights, NULL) AS GroupPermission
               FROM EvidenceRulePermit m
               LEFT JOIN (SELECT x.EvidenceID, x.Kind, x.No, BIT_OR(x.Permission) AS Rights FROM EvidenceRulePermit x
                          WHERE x.Permission IS NOT NULL GROUP BY x.EvidenceID, x.Kind, x.No) p
                   ON p.EvidenceID = m.EvidenceID AND p.Kind = m.Kind AND p.No = m.No
               WHERE m.MemberID IS NOT NULL) p ON p.EvidenceID = r.EvidenceID AND d.DriveID IS NULL
    ORDER BY r.Priority, r.EvidenceID, d.No, p.EvidenceUserID, p.EvidenceGroupID;
END //

-- Whether an evidence rule takes a contents: each of its criteria that is set is like a value
-- of the contents (a bookmark, a classification, the free fields, the officers' IDs or names,
-- the shift, the kind).
DROP FUNCTION IF EXISTS bes_evidence_takes //
CREATE FUNCTION bes_evidence_takes(pEvidenceID INT, pEContentsID INT) RETURNS TINYINT NOT DETERMINISTIC READS SQL DATA
BEGIN
    DECLARE v_ok TINYINT DEFAULT 0;
    SELECT (IFNULL(r.Bookmark, '') = '' OR EXISTS (SELECT 1 FROM ContentsAttr x
                WHERE x.EContentsID = v.EContentsID AND x.Type = 4 AND x.Name = 'EDesc' AND x.Value LIKE r.Bookmark))
       AND (IFNULL(r.Classify, '') = '' OR EXISTS (SELECT 1 FROM ContentsTag t WHERE t.EContentsID = v.EContentsID AND t.Tag LIKE r.Classify))
       AND (IFNULL(r.Field1, '') = '' OR v.Field1 LIKE r.Field1) AND (IFNULL(r.Field2, '') = '' OR v.Field2 LIKE r.Field2)
       AND (IFNULL(r.Field3, '') = '' OR v.Field3 LIKE r.Field3) AND (IFNULL(r.Field4, '') = '' OR v.Field4 LIKE r.Field4)
       AND (IFNULL(r.Field5, '') = '' OR v.Field5 LIKE r.Field5)
       AND (IFNULL(r.Officer1, '') = '' OR v.Ofc1OID LIKE r.Officer1 OR v.Ofc1Name LIKE r.Officer1)
       AND (IFNULL(r.Officer2, '') = '' OR v.Ofc2OID LIKE r.Officer2 OR v.Ofc2Name LIKE r.Officer2)
       AND (IFNULL(r.Shift, '') = '' OR v.ShiftStart LIKE r.Shift)
       AND (r.ContentsKind IS NULL OR r.ContentsKind = v.ContentsKind)
    INTO v_ok
    FROM EvidenceRule r JOIN ContentsView v ON v.EContentsID = pEContentsID
    WHERE r.EvidenceID = pEvidenceID AND r.InvalidFlag = 0 AND r.SystemID = v.SystemID;
    RETURN IFNULL(v_ok, 0);
END //

-- Days a contents is kept: the longest retention of the evidence rules it took; NULL: no limit.
DROP FUNCTION IF EXISTS bes_retention //
CREATE FUNCTION bes_retention(pEContentsID INT) RETURNS INT NOT DETERMINISTIC READS SQL DATA
    RETURN (SELECT MAX(r.Retention) FROM ContentsEvidence e JOIN EvidenceRule r ON r.EvidenceID = e.EvidenceID
            WHERE e.EContentsID = pEContentsID AND r.Retention > 0) //
DELIMITER ;

-- Classifications (unique by name in a system; one may be the default) and their patterns: the
-- classifications a pattern offers, and the devices (HW) and device groups (HWGroup) using it.
CREATE TABLE Classify (
    CTypeID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    Name VARCHAR(255) NOT NULL,
    Note TEXT NULL,
    CFNRequired TINYINT NULL,
    CFNFormat VARCHAR(255) NULL,
    CFNExample VARCHAR(255) NULL,
    CFNDescription TEXT NULL,
    OffloadOrder INT NULL,
    IsDefault TINYINT NOT NULL DEFAULT 0,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY (SystemID, Name)
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE ClassifyPattern (
    CPatternID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    Name VARCHAR(255) NOT NULL,
    Note TEXT NULL,
    Share TINYINT NOT NULL DEFAULT 0,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY (SystemID)
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE ClassifyPatternType (
    CPatternID INT NOT NULL,
    CTypeID INT NOT NULL,
    PRIMARY KEY (CPatternID, CTypeID),
    FOREIGN KEY (CPatternID) REFERENCES ClassifyPattern (CPatternID) ON DELETE CASCADE,
    FOREIGN KEY (CTypeID) REFERENCES Classify (CTypeID)
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE ClassifyPatternBlng (
    CPatternID INT NOT NULL,
    Kind CHAR(1) NOT NULL,
    ID INT NOT NULL,
    PRIMARY KEY (CPatternID, Kind, ID),
    FOREIGN KEY (CPatternID) REFERENCES ClassifyPattern (CPatternID) ON DELETE CASCADE
);

DELIMITER //
-- Adds a classification (CTypeID: the new one), within RegMax classifications of the system
-- (ClassifyAddMaxErr past it).
DROP PROCEDURE IF EXISTS gsp_ClassifyAdd //
CREATE PROCEDURE gsp_ClassifyAdd(IN SystemID SMALLINT, IN Name VARCHAR(255), IN Note TEXT, IN RegMax INT,
    IN CFNRequired TINYINT, IN CFNFormat VARCHAR(255), IN CFNExample VARCHAR(255), IN CFNDescription TEXT,
    IN OffloadOrder INT, IN ProcUserID INT, OUT CTypeID INT)
BEGIN
    IF IFNULL(RegMax, 0) > 0 AND (SELECT COUNT(*) FROM Classify c WHERE c.SystemID = SystemID) >= RegMax THEN
        CALL bes_raise(903, 'ClassifyAddMaxErr');
    END IF;
    INSERT INTO Classify (SystemID, Name, Note, CFNRequired, CFNFormat, CFNExample, CFNDescription, OffloadOrder)
        VALUES (SystemID, Name, Note, CFNRequired, CFNFormat, CFNExample, CFNDescription, OffloadOrder);
    SET CTypeID = LAST_INSERT_ID();
END //

-- Changes a classification (ClassifyNoExist when there is none): with its values (Name given)
-- it becomes them; made the default, no other one of the system stays it.
DROP PROCEDURE IF EXISTS gsp_ClassifyChange //
CREATE PROCEDURE gsp_ClassifyChange(IN SystemID SMALLINT, IN CTypeID INT, IN Name VARCHAR(255), IN Note TEXT,
    IN CFNRequired TINYINT, IN CFNFormat VARCHAR(255), IN CFNExample VARCHAR(255), IN CFNDescription TEXT,
    IN IsDefault TINYINT, IN OffloadOrder INT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Classify c WHERE c.CTypeID = CTypeID AND c.SystemID = SystemID) THEN
        CALL bes_raise(900, 'ClassifyNoExist');
    END IF;
    IF Name IS NOT NULL THEN
        IF IsDefault THEN UPDATE Classify c SET c.IsDefault = 0 WHERE c.SystemID = SystemID AND c.CTypeID <> CTypeID; END IF;
        UPDATE Classify c SET c.Name = Name, c.Note = Note, c.CFNRequired = CFNRequired, c.CFNFormat = CFNFormat,
            c.CFNExample = CFNExample, c.CFNDescription = CFNDescription, c.IsDefault = IFNULL(IsDefault, c.IsDefault),
            c.OffloadOrder = OffloadOrder WHERE c.CTypeID = CTypeID;
    END IF;
    UPDATE Classify c SET c.UpdateDate = CURRENT_TIMESTAMP WHERE c.CTypeID = CTypeID;
END //

-- Deletes a classification (ClassifyNoExist when there is none). The default one, and one that
-- a classification pattern offers, stay (ClassifyDelErr).
DROP PROCEDURE IF EXISTS gsp_ClassifyDel //
CREATE PROCEDURE gsp_ClassifyDel(IN SystemID SMALLINT, IN CTypeID INT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Classify c WHERE c.CTypeID = CTypeID AND c.SystemID = SystemID) THEN
        CALL bes_raise(900, 'ClassifyNoExist');
    END IF;
    IF EXISTS (SELECT 1 FROM Classify c WHERE c.CTypeID = CTypeID AND c.IsDefault = 1)
       OR EXISTS (SELECT 1 FROM ClassifyPatternType t WHERE t.CTypeID = CTypeID) THEN
        CALL bes_raise(904, 'ClassifyDelErr');
    END IF;
    DELETE FROM Classify WHERE Classify.CTypeID = CTypeID;
END //

-- The classifications of the system with the values given (text: LIKE them, case-sensitive
-- unless Collate is 1), by offload order and ID.
DROP PROCEDURE IF EXISTS gsp_ClassifySearch //
CREATE PROCEDURE gsp_ClassifySearch(IN SystemID SMALLINT, IN CTypeID INT, IN Name VARCHAR(255), IN Note TEXT,
    IN `Collate` INT, IN ProcUserID INT, IN IsDefault TINYINT)
    SELECT c.SystemID, c.CTypeID, c.Name, c.Note, c.InsertDate, c.CFNRequired, c.CFNFormat, c.CFNExample, c.CFNDescription,
           c.OffloadOrder, c.IsDefault
    FROM Classify c
    WHERE (SystemID IS NULL OR c.SystemID = SystemID) AND (CTypeID IS NULL OR c.CTypeID = CTypeID)
      AND (Name IS NULL OR bes_match('S', `Collate`, c.Name, Name, NULL))
      AND (Note IS NULL OR bes_match('S', `Collate`, c.Note, Note, NULL))
      AND (IsDefault IS NULL OR c.IsDefault = IsDefault)
    ORDER BY c.OffloadOrder IS NULL, c.OffloadOrder, c.CTypeID //

-- Puts the classifications of a list (CreateClassifyPatternXML) into a pattern, or takes them
-- out (pAdd 0); ClassifyNoExist for one the system has not.
DROP PROCEDURE IF EXISTS bes_pattern_types //
CREATE PROCEDURE bes_pattern_types(IN pSystemID SMALLINT, IN pCPatternID INT, IN pXml LONGTEXT, IN pAdd TINYINT)
BEGIN
    IF pXml IS NOT NULL THEN
        CALL bes_args('c', pXml);
        IF pAdd THEN
            IF EXISTS (SELECT 1 FROM tmp_Args a WHERE a.Doc = 'c' AND a.Name = 'CTypeID' AND NOT EXISTS
                (SELECT 1 FROM Classify c WHERE c.SystemID = pSystemID AND c.CTypeID = CAST(a.Value AS SIGNED))) THEN
                CALL bes_raise(900, 'ClassifyNoExist');
            END IF;
            INSERT IGNORE INTO ClassifyPatternType (CPatternID, CTypeID)
                SELECT pCPatternID, CAST(a.Value AS SIGNED) FROM tmp_Args a WHERE a.Doc = 'c' AND a.Name = 'CTypeID';
        ELSE
            DELETE t FROM ClassifyPatternType t JOIN tmp_Args a ON a.Doc = 'c' AND a.Name = 'CTypeID' AND CAST(a.Value AS SIGNED) = t.CTypeID
                WHERE t.CPatternID = pCPatternID;
        END IF;
    END IF;
END //

-- Adds a classification pattern offering the classifications of CTypeID (CPatternID: the new one).
DROP PROCEDURE IF EXISTS gsp_ClassifyPatternAdd //
CREATE PROCEDURE gsp_ClassifyPatternAdd(IN SystemID SMALLINT, IN CTypeID LONGTEXT, IN Name VARCHAR(255), IN Share TINYINT,
    IN Note TEXT, IN ProcUserID INT, OUT CPatternID INT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    START TRANSACTION;
    INSERT INTO ClassifyPattern (SystemID, Name, Note, Share) VALUES (SystemID, Name, Note, IFNULL(Share, 0));
    SET CPatternID = LAST_INSERT_ID();
    CALL bes_pattern_types(SystemID, CPatternID, CTypeID, 1);
    COMMIT;
END //

-- Changes a pattern (ClassifyPatternNoExist when there is none): its name, note and share when
-- given, the classifications of DelID out of it and those of AddId into it.
DROP PROCEDURE IF EXISTS gsp_ClassifyPatternChange //
CREATE PROCEDURE gsp_ClassifyPatternChange(IN SystemID SMALLINT, IN CPatternID INT, IN Name VARCHAR(255), IN Note TEXT,
    IN Share TINYINT, IN DelID LONGTEXT, IN AddId LONGTEXT, IN ProcUserID INT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    IF NOT EXISTS (SELECT 1 FROM ClassifyPattern p WHERE p.CPatternID = CPatternID AND p.SystemID = SystemID) THEN
        CALL bes_raise(909, 'ClassifyPatternNoExist');
    END IF;
    START TRANSACTION;
    UPDATE ClassifyPattern p SET p.Name = IFNULL(Name, p.Name), p.Note = IF(Name IS NULL, p.Note, Note),
        p.Share = IFNULL(Share, p.Share), p.UpdateDate = CURRENT_TIMESTAMP WHERE p.CPatternID = CPatternID;
    CALL bes_pattern_types(SystemID, CPatternID, DelID, 0);
    CALL bes_pattern_types(SystemID, CPatternID, AddId, 1);
    COMMIT;
END //

-- Deletes a pattern (ClassifyPatternNoExist when there is none).
DROP PROCEDURE IF EXISTS gsp_ClassifyPatternDel //
CREATE PROCEDURE gsp_ClassifyPatternDel(IN SystemID SMALLINT, IN CPatternID INT, IN ProcUserID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM ClassifyPattern p WHERE p.CPatternID = CPatternID AND p.SystemID = SystemID) THEN
        CALL bes_raise(909, 'ClassifyPatternNoExist');
    END IF;
    DELETE FROM ClassifyPattern WHERE ClassifyPattern.CPatternID = CPatternID;
END //

-- The patterns of the system with the values given (text: LIKE them), used by the device
-- HardwareID or group GroupID when given: one row a pattern and classification it offers.
DROP PROCEDURE IF EXISTS gsp_ClassifyPatternSearch //
CREATE PROCEDURE gsp_ClassifyPatternSearch(IN SystemID SMALLINT, IN CPatternID INT, IN Name VARCHAR(255), IN Note TEXT,
    IN Share TINYINT, IN `Collate` INT, IN HardwareID INT, IN GroupID INT, IN ProcUserID INT)
    SELECT p.SystemID, p.CPatternID, p.Name, p.Note, p.Share, p.InsertDate, t.CTypeID
    FROM ClassifyPattern p LEFT JOIN ClassifyPatternType t ON t.CPatternID = p.CPatternID
    WHERE (SystemID IS NULL OR p.SystemID = SystemID) AND (CPatternID IS NULL OR p.CPatternID = CPatternID)
      AND (Name IS NULL OR bes_match('S', `Collate`, p.Name, Name, NULL))
      AND (Note IS NULL OR bes_match('S', `Collate`, p.Note, Note, NULL))
      AND (Share IS NULL OR p.Share = Share)
      AND (HardwareID IS NULL OR EXISTS (SELECT 1 FROM ClassifyPatternBlng b WHERE b.CPatternID = p.CPatternID AND b.Kind = 'H' AND b.ID = HardwareID))
      AND (GroupID IS NULL OR EXISTS (SELECT 1 FROM ClassifyPatternBlng b WHERE b.CPatternID = p.CPatternID AND b.Kind = 'G' AND b.ID = GroupID))
    ORDER BY p.CPatternID, t.CTypeID //

-- Takes the devices (pKind H) or device groups (G) of DelID off a pattern and puts those of
-- AddID on it; a device or group uses one pattern, so it leaves any other.
DROP PROCEDURE IF EXISTS bes_pattern_blng //
CREATE PROCEDURE bes_pattern_blng(IN pSystemID SMALLINT, IN pCPatternID INT, IN pKind CHAR(1), IN pDelID LONGTEXT, IN pAddID LONGTEXT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM ClassifyPattern p WHERE p.CPatternID = pCPatternID AND p.SystemID = pSystemID) THEN
        CALL bes_raise(909, 'ClassifyPatternNoExist');
    END IF;
    CALL bes_args('b', pDelID);
    DELETE b FROM ClassifyPatternBlng b JOIN tmp_Args a ON a.Doc = 'b' AND a.Name = 'ID' AND CAST(a.Value AS SIGNED) = b.ID
        WHERE b.CPatternID = pCPatternID AND b.Kind = pKind;
    CALL bes_args('b', pAddID);
    DELETE b FROM ClassifyPatternBlng b JOIN tmp_Args a ON a.Doc = 'b' AND a.Name = 'ID' AND CAST(a.Value AS SIGNED) = b.ID
        WHERE b.Kind = pKind;
    INSERT INTO ClassifyPatternBlng (CPatternID, Kind, ID)
        SELECT pCPatternID, pKind, CAST(a.Value AS SIGNED) FROM tmp_Args a WHERE a.Doc = 'b' AND a.Name = 'ID';
END //

DROP PROCEDURE IF EXISTS gsp_ClassifyPatternForHWBlng //
CREATE PROCEDURE gsp_ClassifyPatternForHWBlng(IN SystemID SMALLINT, IN CPatternID INT, IN DelID LONGTEXT, IN AddID LONGTEXT, IN ProcUserID INT)
    CALL bes_pattern_blng(SystemID, CPatternID, 'H', DelID, AddID) //

DROP PROCEDURE IF EXISTS gsp_ClassifyPatternForHWGroupBlng //
CREATE PROCEDURE gsp_ClassifyPatternForHWGroupBlng(IN SystemID SMALLINT, IN CPatternID INT, IN DelID LONGTEXT, IN AddID LONGTEXT, IN ProcUserID INT)
    CALL bes_pattern_blng(SystemID, CPatternID, 'G', DelID, AddID) //
DELIMITER ;

DELIMITER //
-- The contents of kinds pKinds (a list) recorded by the officer pOID (officer 1 or 2) while
-- pRecSt to pRecEd, other than pContentsID: into tmp_Related.
DROP PROCEDURE IF EXISTS bes_classify_related //
CREATE PROCEDURE bes_classify_related(IN pOID VARCHAR(255), IN pRecSt DATETIME, IN pRecEd DATETIME, IN pSysID SMALLINT,
    IN pContentsID INT, IN pKinds VARCHAR(64))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_Related;
    CREATE TEMPORARY TABLE tmp_Related (ID INT PRIMARY KEY)
        SELECT v.EContentsID AS ID FROM ContentsView v
        WHERE (pSysID IS NULL OR pSysID = 0 OR v.SystemID = pSysID) AND FIND_IN_SET(v.ContentsKind, pKinds) > 0
          AND (v.Ofc1OID = pOID OR v.Ofc2OID = pOID) AND v.RecST <= pRecEd AND IFNULL(v.RecET, v.RecST) >= pRecSt
          AND v.EContentsID <> IFNULL(pContentsID, 0);
END //

-- The classifications and case files of the in-car recordings (AV, Mk3, Mk4) of the officer OID
-- made while RecSt to RecEd, one row each (EventType; CaseFileID, Name, Number), and one row a
-- recording (TITLE WCAMEXISTS, EContentsID): the recordings a wearable camera's one belongs to.
DROP PROCEDURE IF EXISTS gsp_SearchClassifyFile //
CREATE PROCEDURE gsp_SearchClassifyFile(IN OID VARCHAR(255), IN RecSt DATETIME, IN RecEd DATETIME, IN SysID SMALLINT, IN ContentsId INT)
BEGIN
    CALL bes_classify_related(OID, RecSt, RecEd, SysID, ContentsId, '1,4,9');
    SELECT x.Tag AS EventType, NULL AS CaseFileID, NULL AS Name, NULL AS Number, NULL AS TITLE, r.ID AS EContentsID
    FROM tmp_Related r JOIN ContentsTag x ON x.EContentsID = r.ID
    UNION ALL
    SELECT NULL, f.CaseFileID, f.Name, f.Number, NULL, r.ID
    FROM tmp_Related r JOIN CaseFileContents l ON l.EContentsID = r.ID JOIN CaseFile f ON f.CaseFileID = l.CaseFileID
    UNION ALL
    SELECT NULL, NULL, NULL, NULL, 'WCAMEXISTS', r.ID FROM tmp_Related r;
END //

DROP PROCEDURE IF EXISTS gsp_SearchClassifyFileForBWC //
CREATE PROCEDURE gsp_SearchClassifyFileForBWC(IN OID VARCHAR(255), IN RecSt DATETIME, IN RecEd DATETIME, IN SysID SMALLINT, IN ContentsId INT)
    CALL gsp_SearchClassifyFile(OID, RecSt, RecEd, SysID, ContentsId) //

-- The wearable camera recordings (pKinds) of the officer OID made while RecSt to RecEd, for the
-- in-car recording ContentsId: one row with their classifications and case files (ClassifyData)
-- and the recordings (ContentsWCAM, BaseID: ContentsId).
DROP PROCEDURE IF EXISTS bes_search_classify_wcam //
CREATE PROCEDURE bes_search_classify_wcam(IN pOID VARCHAR(255), IN pRecSt DATETIME, IN pRecEd DATETIME, IN pSysID SMALLINT,
    IN pContentsID INT, IN pKinds VARCHAR(64))
BEGIN
    CALL bes_classify_related(pOID, pRecSt, pRecEd, pSysID, pContentsID, pKinds);
    SELECT CONCAT('<Root>', IFNULL((SELECT GROUP_CONCAT(t.Item SEPARATOR '') FROM (
                SELECT CONCAT('<Row EventType="', bes_xml(x.Tag), '" />') AS Item
                FROM tmp_Related r JOIN ContentsTag x ON x.EContentsID = r.ID
                UNION ALL
                SELECT CONCAT('<Row CaseFileID="', f.CaseFileID, '" Name="', bes_xml(f.Name), '" Number="', bes_xml(f.Number), '" />')
                FROM tmp_Related r JOIN CaseFileContents l ON l.EContentsID = r.ID JOIN CaseFile f ON f.CaseFileID = l.CaseFileID) t), ''),
            '</Root>') AS ClassifyData,
        CONCAT('<Root>', IFNULL((SELECT GROUP_CONCAT(CONCAT('<Row SystemID="', v.SystemID, '" EContentsID="', v.EContentsID,
                '" Path="', bes_xml(IFNULL(v.Path, '')), '"',
                IFNULL(CONCAT(' MetaName="', bes_xml((SELECT f.Value FROM ContentsAttr f JOIN ContentsAttr k ON k.EContentsID = f.EContentsID
                    AND k.Type = 6 AND k.No = f.No AND k.Name = 'Kind' AND k.Value = '1'
                    WHERE f.EContentsID = v.EContentsID AND f.Type = 6 AND f.Name = 'FileName' ORDER BY f.No LIMIT 1)), '"'), ''),
                IFNULL(CONCAT(' FileName="', bes_xml(v.FileName), '"'), ''),
                IFNULL(CONCAT(' Field4="', bes_xml(v.Field4), '"'), ''), IFNULL(CONCAT(' Field5="', bes_xml(v.Field5), '"'), ''),
                IFNULL(CONCAT(' EventDesc="', bes_xml((SELECT x.TagDesc FROM ContentsTag x WHERE x.EContentsID = v.EContentsID
                    ORDER BY x.No LIMIT 1)), '"'), ''),
                ' ClassifyCount="', (SELECT COUNT(*) FROM ContentsTag x WHERE x.EContentsID = v.EContentsID),
                '" CaseFileCount="', (SELECT COUNT(*) FROM CaseFileContents l WHERE l.EContentsID = v.EContentsID), '"',
                IFNULL(CONCAT(' ClassifyTime="', DATE_FORMAT(v.UpdateDate, '%Y-%m-%dT%H:%i:%s'), '"'), ''),
                ' CopyKind="', v.ContentsKind, '" BaseID="', IFNULL(pContentsID, 0), '" />') SEPARATOR '')
            FROM tmp_Related r JOIN ContentsView v ON v.EContentsID = r.ID), ''), '</Root>') AS ContentsWCAM;
END //

DROP PROCEDURE IF EXISTS gsp_SearchClassifyWCam //
CREATE PROCEDURE gsp_SearchClassifyWCam(IN OID VARCHAR(255), IN RecSt DATETIME, IN RecEd DATETIME, IN SysID SMALLINT, IN ContentsId INT)
    CALL bes_search_classify_wcam(OID, RecSt, RecEd, SysID, ContentsId, '3') //

DROP PROCEDURE IF EXISTS gsp_SearchClassifyWCamForBWC //
CREATE PROCEDURE gsp_SearchClassifyWCamForBWC(IN OID VARCHAR(255), IN RecSt DATETIME, IN RecEd DATETIME, IN SysID SMALLINT, IN ContentsId INT)
    CALL bes_search_classify_wcam(OID, RecSt, RecEd, SysID, ContentsId, '5,8') //
DELIMITER ;

DELIMITER //
-- Changes a contents by the rows of Param (BaseManager.CreateChangeEntityParam): ContentsNoExist
-- when there is none. ChangedStatus: its status after; DelFileName: a file deleted.
DROP PROCEDURE IF EXISTS gsp_ContentsChange //
CREATE PROCEDURE gsp_ContentsChange(IN SystemID SMALLINT, IN EContentID INT, IN AutoLink TINYINT, IN Param LONGTEXT,
    IN EventsWrite TINYINT, IN ProcUserID INT, IN LogAdd INT, OUT ChangedStatus INT, OUT DelFileName VARCHAR(255))
BEGIN
    DECLARE v_pre INT;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    IF NOT EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = EContentID) THEN
        CALL bes_raise(101, 'ContentsNoExist');
    END IF;
    CALL bes_contents_rows(Param);
    START TRANSACTION;
    CALL bes_contents_write(SystemID, EContentID, 1, EventsWrite, DelFileName);
    CALL bes_paramlist_add(SystemID, EContentID, -1);
    SET v_pre = (SELECT CAST(x.Value AS SIGNED) FROM ContentsAttr x WHERE x.EContentsID = EContentID AND x.Type = 1 AND x.Name = 'PreLink');
    IF AutoLink AND v_pre IS NOT NULL AND EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = v_pre) THEN
        INSERT INTO ContentsAttr (EContentsID, Type, No, Name, Value) VALUES (v_pre, 1, 1, 'NextLink', EContentID)
            ON DUPLICATE KEY UPDATE Value = VALUES(Value);
    END IF;
    SET ChangedStatus = (SELECT c.Status FROM Contents c WHERE c.EContentsID = EContentID);
    COMMIT;
END //

-- Deletes a contents with all it holds (ContentsNoExist when there is none). DelFileName: its
-- main file.
DROP PROCEDURE IF EXISTS gsp_ContentsDel //
CREATE PROCEDURE gsp_ContentsDel(IN SystemID SMALLINT, IN EContentID INT, IN ProcUserID INT, OUT DelFileName VARCHAR(255))
BEGIN
    SET DelFileName = (SELECT v.FileName FROM ContentsView v WHERE v.EContentsID = EContentID);
    DELETE FROM Contents WHERE Contents.EContentsID = EContentID AND Contents.SystemID = SystemID;
    IF ROW_COUNT() = 0 THEN
        CALL bes_raise(101, 'ContentsNoExist');
    END IF;
END //

-- The contents with the key FileKey (ContentsKeySearchOption): 0 its entity key or a file key
-- equal to it, 1 a bookmark's MD5 key, 2 an entity or file key like it (LIKE), 3 any of its keys.
DROP PROCEDURE IF EXISTS gsp_ContentsKeySearch //
CREATE PROCEDURE gsp_ContentsKeySearch(IN FileKey VARCHAR(255), IN ProcUserID INT, IN SearchOption INT)
    SELECT c.SystemID, c.EContentsID, c.Status AS ContentsStatus FROM Contents c
    WHERE EXISTS (SELECT 1 FROM ContentsAttr x WHERE x.EContentsID = c.EContentsID AND CASE IFNULL(SearchOption, 0)
            WHEN 1 THEN x.Type = 4 AND x.Name = 'MD5Key' AND x.Value = FileKey
            WHEN 2 THEN ((x.Type = 1 AND x.Name = 'Key1') OR (x.Type = 6 AND x.Name = 'FKey')) AND x.Value LIKE CONCAT('%', FileKey, '%')
            WHEN 3 THEN ((x.Type = 1 AND x.Name IN ('Key1', 'Key2', 'Key3')) OR (x.Type = 6 AND x.Name = 'FKey')) AND x.Value = FileKey
            ELSE ((x.Type = 1 AND x.Name = 'Key1') OR (x.Type = 6 AND x.Name = 'FKey')) AND x.Value = FileKey END)
    ORDER BY c.EContentsID //

-- The MP4 requests (Type 17 rows) of a contents, of the MP4 contents they made and of a request
-- (each when given), in the queue states of Param (all when NULL).
DROP PROCEDURE IF EXISTS gsp_ContentsMP4Search //
CREATE PROCEDURE gsp_ContentsMP4Search(IN SystemID SMALLINT, IN EContentsID INT, IN MP4EContentsID INT, IN RequestID BIGINT, IN Param LONGTEXT)
BEGIN
    CALL bes_args('s', Param);
    SELECT m.SystemID, m.EContentsID, m.RequestID, m.MP4EContentsID, m.Status, m.Progress, m.VideoChannel, m.AudioChannel,
           m.AudioMode, IFNULL(bes_date(m.StartTime), m.InsertDate) AS StartTime, IFNULL(bes_date(m.EndTime), m.InsertDate) AS EndTime,
           m.OSDDataInfo, m.InsertDate, m.RegistNo, m.MacAddress
    FROM (SELECT c.SystemID, c.EContentsID, c.InsertDate, x.No AS RegistNo,
                 CAST(MAX(CASE WHEN x.Name = 'RequestID' THEN x.Value END) AS SIGNED) AS RequestID,
                 CAST(IFNULL(MAX(CASE WHEN x.Name = 'MP4EContentsID' THEN x.Value END), c.EContentsID) AS SIGNED) AS MP4EContentsID,
                 CAST(IFNULL(MAX(CASE WHEN x.Name = 'Status' THEN x.Value END), 0) AS SIGNED) AS Status,
                 CAST(IFNULL(MAX(CASE WHEN x.Name = 'Progress' THEN x.Value END), 0) AS SIGNED) AS Progress,
                 CAST(IFNULL(MAX(CASE WHEN x.Name = 'VideoChannel' THEN x.Value END), 0) AS SIGNED) AS VideoChannel,
                 CAST(IFNULL(MAX(CASE WHEN x.Name = 'AudioChannel' THEN x.Value END), 0) AS SIGNED) AS AudioChannel,
                 CAST(IFNULL(MAX(CASE WHEN x.Name = 'AudioMode' THEN x.Value END), 0) AS SIGNED) AS AudioMode,
                 MAX(CASE WHEN x.Name = 'StartTime' THEN x.Value END) AS StartTime,
                 MAX(CASE WHEN x.Name = 'EndTime' THEN x.Value END) AS EndTime,
                 MAX(CASE WHEN x.Name = 'OSDDataInfo' THEN x.Value END) AS OSDDataInfo,
                 MAX(CASE WHEN x.Name = 'MacAddress' THEN x.Value END) AS MacAddress
          FROM Contents c JOIN ContentsAttr x ON x.EContentsID = c.EContentsID AND x.Type = 17
          WHERE (SystemID IS NULL OR c.SystemID = SystemID)
          GROUP BY c.EContentsID, x.No) m
    WHERE (IFNULL(EContentsID, 0) = 0 OR m.EContentsID = EContentsID)
      AND (IFNULL(MP4EContentsID, 0) = 0 OR m.MP4EContentsID = MP4EContentsID)
      AND (IFNULL(RequestID, 0) = 0 OR m.RequestID = RequestID)
      AND (Param IS NULL OR m.Status IN (SELECT CAST(a.Value AS SIGNED) FROM tmp_Args a WHERE a.Doc = 's' AND a.Name = 'Status'))
    ORDER BY m.EContentsID, m.RegistNo;
END //

-- A case file; with Retention, how long its contents are kept (the longest of theirs, NULL: no
-- limit). No row when there is none.
DROP PROCEDURE IF EXISTS gsp_CaseFileGet //
CREATE PROCEDURE gsp_CaseFileGet(IN SystemID SMALLINT, IN CaseFileID INT, IN Retention TINYINT, IN ProcUserID INT,
    IN SearchNewestRules TINYINT, IN SearchLinkContents TINYINT)
    SELECT f.SystemID, f.CaseFileID, f.Name, f.Number, f.InsertDate,
           IF(Retention, (SELECT MAX(bes_retention(l.EContentsID)) FROM CaseFileContents l WHERE l.CaseFileID = f.CaseFileID), NULL) AS Retention
    FROM CaseFile f WHERE f.CaseFileID = CaseFileID AND f.SystemID = SystemID //

-- The longest time, in days, the contents StartID to EndID are kept (0: no limit).
DROP PROCEDURE IF EXISTS gsp_ContentsGetRetention //
CREATE PROCEDURE gsp_ContentsGetRetention(IN SystemID SMALLINT, IN StartID INT, IN EndID INT, IN ProcUserID INT, OUT Retention INT)
    SET Retention = IFNULL((SELECT MAX(bes_retention(c.EContentsID)) FROM Contents c
        WHERE c.SystemID = SystemID AND c.EContentsID BETWEEN StartID AND EndID), 0) //

-- The days left before a contents' retention ends, counted from its recording (-1: no limit).
DROP PROCEDURE IF EXISTS gsp_GetContentsRetentionRemnant //
CREATE PROCEDURE gsp_GetContentsRetentionRemnant(IN SystemID SMALLINT, IN EContentsID INT)
    SELECT IF(bes_retention(v.EContentsID) IS NULL, -1,
              GREATEST(0, bes_retention(v.EContentsID) - DATEDIFF(CURRENT_DATE, IFNULL(v.RecST, v.InsertDate)))) AS Retention
    FROM ContentsView v WHERE v.EContentsID = EContentsID AND v.SystemID = SystemID //

-- The contents StartID to EndID whose retention has ended (and may be deleted: not NoAutoDelete),
-- in one row: Finish, and Result, their drives.
DROP PROCEDURE IF EXISTS gsp_ContentsRetentionSearch //
CREATE PROCEDURE gsp_ContentsRetentionSearch(IN SystemID SMALLINT, IN StartID INT, IN EndID INT)
    SELECT 1 AS Finish, CONCAT('<Root>', IFNULL(GROUP_CONCAT(CONCAT('<Row EContentsID="', v.EContentsID, '" DriveId="',
               IFNULL(v.DriveID, 0), '" NextDrive="0" NextDriveAttr="0" />') ORDER BY v.EContentsID SEPARATOR ''), ''), '</Root>') AS Result
    FROM ContentsView v
    WHERE v.SystemID = SystemID AND v.EContentsID BETWEEN StartID AND EndID AND IFNULL(bes_bit(v.NoAutoDelete), 0) = 0
      AND bes_retention(v.EContentsID) IS NOT NULL
      AND DATE(IFNULL(v.RecST, v.InsertDate)) + INTERVAL bes_retention(v.EContentsID) DAY <= CURRENT_DATE //

-- Contents (the one given, else all) no drive needs to keep: being or already deleted; with
-- IsVideoInbox also those whose upload failed.
DROP PROCEDURE IF EXISTS gsp_ContentsUnnecessarySearch //
CREATE PROCEDURE gsp_ContentsUnnecessarySearch(IN SystemID SMALLINT, IN EContentsID INT, IN IsVideoInbox INT, IN ProcUserID INT)
    SELECT v.SystemID, v.EContentsID AS EcontentsID, v.Status AS ContentsStatus, v.Path, v.FileKey
    FROM ContentsView v
    WHERE v.SystemID = SystemID AND (IFNULL(EContentsID, 0) = 0 OR v.EContentsID = EContentsID)
      AND (v.Status & (0x40 | 0x400 | IF(IsVideoInbox = 1, 0x4 | 0x8 | 0x100, 0))) <> 0
    ORDER BY v.EContentsID //

-- Whether a contents may be moved to another drive: in the normal area and locked by no one.
DROP PROCEDURE IF EXISTS gsp_ContentsCanMoveCheck //
CREATE PROCEDURE gsp_ContentsCanMoveCheck(IN SystemID SMALLINT, IN EContentsID INT, OUT Result BOOLEAN)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = EContentsID) THEN
        CALL bes_raise(101, 'ContentsNoExist');
    END IF;
    SET Result = (SELECT (c.Status & 0x10) <> 0 AND NOT bes_locked(c.EContentsID, 0, NULL)
                  FROM Contents c WHERE c.EContentsID = EContentsID);
END //

-- The contents a change names: EContentsID, else the one whose main file is pSource.
DROP FUNCTION IF EXISTS bes_contents_of //
CREATE FUNCTION bes_contents_of(pEContentsID INT, pSource VARCHAR(255)) RETURNS INT NOT DETERMINISTIC READS SQL DATA
BEGIN
    DECLARE v_id INT DEFAULT (SELECT c.EContentsID FROM Contents c WHERE c.EContentsID = pEContentsID);
    IF v_id IS NULL AND pSource IS NOT NULL THEN
        SET v_id = (SELECT MIN(v.EContentsID) FROM ContentsView v WHERE v.FileName = pSource);
    END IF;
    IF v_id IS NULL THEN
        CALL bes_raise(101, 'ContentsNoExist');
    END IF;
    RETURN v_id;
END //

-- Sets one value of a contents item (NULL removes it).
DROP PROCEDURE IF EXISTS bes_attr_set //
CREATE PROCEDURE bes_attr_set(IN pEContentsID INT, IN pType SMALLINT, IN pNo INT, IN pName VARCHAR(64), IN pValue TEXT)
BEGIN
    IF pValue IS NULL THEN
        DELETE FROM ContentsAttr WHERE ContentsAttr.EContentsID = pEContentsID AND ContentsAttr.Type = pType
            AND ContentsAttr.No = pNo AND ContentsAttr.Name = pName;
    ELSE
        INSERT INTO ContentsAttr (EContentsID, Type, No, Name, Value) VALUES (pEContentsID, pType, pNo, pName, pValue)
            ON DUPLICATE KEY UPDATE Value = VALUES(Value);
    END IF;
END //

-- The value of a contents item.
DROP FUNCTION IF EXISTS bes_attr //
CREATE FUNCTION bes_attr(pEContentsID INT, pType SMALLINT, pNo INT, pName VARCHAR(64)) RETURNS TEXT NOT DETERMINISTIC READS SQL DATA
    RETURN (SELECT x.Value FROM ContentsAttr x WHERE x.EContentsID = pEContentsID AND x.Type = pType AND x.No = pNo AND x.Name = pName) //

-- Sets the free fields of a contents to the new values, when they still hold the old ones
-- (ContentsChgFreeFieldMultiInfoErr when another change came first).
DROP PROCEDURE IF EXISTS gsp_ContentsFreeFieldUpdate //
CREATE PROCEDURE gsp_ContentsFreeFieldUpdate(IN SystemID SMALLINT, IN EContentsID INT, IN SourceID VARCHAR(255),
    IN Field1Old TEXT, IN Field2Old TEXT, IN Field3Old TEXT, IN Field4Old TEXT, IN Field5Old TEXT,
    IN Field1New TEXT, IN Field2New TEXT, IN Field3New TEXT, IN Field4New TEXT, IN Field5New TEXT, IN ProcUserID INT)
BEGIN
    DECLARE v_id INT DEFAULT bes_contents_of(EContentsID, SourceID);
    IF NOT (bes_attr(v_id, 7, 1, 'Field1') <=> Field1Old AND bes_attr(v_id, 7, 1, 'Field2') <=> Field2Old
        AND bes_attr(v_id, 7, 1, 'Field3') <=> Field3Old AND bes_attr(v_id, 7, 1, 'Field4') <=> Field4Old
        AND bes_attr(v_id, 7, 1, 'Field5') <=> Field5Old) THEN
        CALL bes_raise(167, 'ContentsChgFreeFieldMultiInfoErr');
    END IF;
    CALL bes_attr_set(v_id, 7, 1, 'Field1', Field1New);
    CALL bes_attr_set(v_id, 7, 1, 'Field2', Field2New);
    CALL bes_attr_set(v_id, 7, 1, 'Field3', Field3New);
    CALL bes_attr_set(v_id, 7, 1, 'Field4', Field4New);
    CALL bes_attr_set(v_id, 7, 1, 'Field5', Field5New);
    UPDATE Contents c SET c.UpdateDate = CURRENT_TIMESTAMP WHERE c.EContentsID = v_id;
END //

-- Sets officers 1 and 2 (ID, last, first and middle name) of a contents to the new values, when
-- they still hold the old ones (ContentsChgOfficerMultiInfoErr when another change came first).
DROP PROCEDURE IF EXISTS gsp_ContentsOfficerFieldUpdate //
CREATE PROCEDURE gsp_ContentsOfficerFieldUpdate(IN SystemID SMALLINT, IN EContentsID INT, IN SourceID VARCHAR(255),
    IN Officer1Old TEXT, IN Officer1LastOld TEXT, IN Officer1FirstOld TEXT, IN Officer1MiddleOld TEXT,
    IN Officer1New TEXT, IN Officer1LastNew TEXT, IN Officer1FirstNew TEXT, IN Officer1MiddleNew TEXT,
    IN Officer2Old TEXT, IN Officer2LastOld TEXT, IN Officer2FirstOld TEXT, IN Officer2MiddleOld TEXT,
    IN Officer2New TEXT, IN Officer2LastNew TEXT, IN Officer2FirstNew TEXT, IN Officer2MiddleNew TEXT, IN ProcUserID INT)
BEGIN
    DECLARE v_id INT DEFAULT bes_contents_of(EContentsID, SourceID);
    IF NOT (bes_attr(v_id, 9, 1, 'OID') <=> Officer1Old AND bes_attr(v_id, 9, 1, 'Last') <=> Officer1LastOld
        AND bes_attr(v_id, 9, 1, 'First') <=> Officer1FirstOld AND bes_attr(v_id, 9, 1, 'Middle') <=> Officer1MiddleOld
        AND bes_attr(v_id, 9, 2, 'OID') <=> Officer2Old AND bes_attr(v_id, 9, 2, 'Last') <=> Officer2LastOld
        AND bes_attr(v_id, 9, 2, 'First') <=> Officer2FirstOld AND bes_attr(v_id, 9, 2, 'Middle') <=> Officer2MiddleOld) THEN
        CALL bes_raise(168, 'ContentsChgOfficerMultiInfoErr');
    END IF;
    CALL bes_attr_set(v_id, 9, 1, 'OID', Officer1New);
    CALL bes_attr_set(v_id, 9, 1, 'Last', Officer1LastNew);
    CALL bes_attr_set(v_id, 9, 1, 'First', Officer1FirstNew);
    CALL bes_attr_set(v_id, 9, 1, 'Middle', Officer1MiddleNew);
    CALL bes_attr_set(v_id, 9, 2, 'OID', Officer2New);
    CALL bes_attr_set(v_id, 9, 2, 'Last', Officer2LastNew);
    CALL bes_attr_set(v_id, 9, 2, 'First', Officer2FirstNew);
    CALL bes_attr_set(v_id, 9, 2, 'Middle', Officer2MiddleNew);
    UPDATE Contents c SET c.UpdateDate = CURRENT_TIMESTAMP WHERE c.EContentsID = v_id;
END //

-- Whether the classifications of a contents are still those of Param (ClassifyTag, the list a
-- change started from); ContentsChgClassifyMultiInfoErr when another change came first.
DROP PROCEDURE IF EXISTS gsp_ContentsIsClassifyUpdate //
CREATE PROCEDURE gsp_ContentsIsClassifyUpdate(IN SystemID SMALLINT, IN EContentsID INT, IN SourceID VARCHAR(255),
    IN Param LONGTEXT, IN ProcUserID INT)
BEGIN
    DECLARE v_id INT DEFAULT bes_contents_of(EContentsID, SourceID);
    CALL bes_args('k', Param);
    DROP TEMPORARY TABLE IF EXISTS tmp_TagNow;
    CREATE TEMPORARY TABLE tmp_TagNow (Tag VARCHAR(255) PRIMARY KEY)
        SELECT DISTINCT x.Tag FROM ContentsTag x WHERE x.EContentsID = v_id;
    IF EXISTS (SELECT 1 FROM tmp_TagNow t WHERE t.Tag NOT IN (SELECT a.Value FROM tmp_Args a WHERE a.Doc = 'k' AND a.Name = 'ClassifyTag'))
       OR EXISTS (SELECT 1 FROM tmp_Args a WHERE a.Doc = 'k' AND a.Name = 'ClassifyTag' AND a.Value NOT IN (SELECT t.Tag FROM tmp_TagNow t)) THEN
        CALL bes_raise(175, 'ContentsChgClassifyMultiInfoErr');
    END IF;
END //

-- XML elements of the contents detail (as XmlSerializer writes ContentsDetailInfo): text, a
-- number, a flag, a date and time; nothing for a missing value.
DROP FUNCTION IF EXISTS bes_xml_text //
CREATE FUNCTION bes_xml_text(pName VARCHAR(64), pValue TEXT) RETURNS TEXT DETERMINISTIC
    RETURN IF(pValue IS NULL, '', CONCAT('<', pName, '>', bes_xml(pValue), '</', pName, '>')) //
DROP FUNCTION IF EXISTS bes_xml_number //
CREATE FUNCTION bes_xml_number(pName VARCHAR(64), pValue TEXT) RETURNS TEXT DETERMINISTIC
    RETURN IF(pValue REGEXP '^-?[0-9]+(\\.[0-9]+)?$', CONCAT('<', pName, '>', pValue, '</', pName, '>'), '') //
DROP FUNCTION IF EXISTS bes_xml_flag //
CREATE FUNCTION bes_xml_flag(pName VARCHAR(64), pValue TEXT) RETURNS TEXT DETERMINISTIC
    RETURN IF(bes_bit(pValue) IS NULL, '', CONCAT('<', pName, '>', IF(bes_bit(pValue), 'true', 'false'), '</', pName, '>')) //
DROP FUNCTION IF EXISTS bes_xml_date //
CREATE FUNCTION bes_xml_date(pName VARCHAR(64), pValue DATETIME) RETURNS TEXT DETERMINISTIC
    RETURN IF(pValue IS NULL, '', CONCAT('<', pName, '>', DATE_FORMAT(pValue, '%Y-%m-%dT%H:%i:%s'), '</', pName, '>')) //

-- The name of a value of the enums the detail holds (NULL: no name, the element is left out).
DROP FUNCTION IF EXISTS bes_enum_name //
CREATE FUNCTION bes_enum_name(pEnum VARCHAR(32), pValue TEXT) RETURNS VARCHAR(64) DETERMINISTIC
BEGIN
    DECLARE v INT DEFAULT IF(pValue REGEXP '^[0-9]+$', CAST(pValue AS SIGNED), -1);
    RETURN CASE pEnum
        WHEN 'ContentsStatus' THEN ELT(FIND_IN_SET(v, '0,1,2,4,8,16,32,64,128,256,512,1024'), 'Nothing', 'Upload',
            'UploadComp', 'UploadError', 'IntegrityError', 'NormalArea', 'Archive', 'DeletionProc', 'UploadNoIntChk',
            'UploadIntChkErr', 'UploadIntChk', 'Deleted')
        WHEN 'ContentsKind' THEN ELT(v + 1, 'Nothing', 'AVContents', 'ElseContents', 'WCAMContents', 'Mk3Contents',
            'Bwc2Contents', 'FixedSecurityContents', 'MP4Contents', 'Bwc4Contents', 'Mk4Contents', 'WithOutAudio',
            'Snapshot', 'Classify', 'BWCSnapshot', 'BWCClassify', 'eContentsAV3InputLive', 'eContentsUDLive',
            'eContentsAV3InputVod', 'eContentsUDVod', 'AJ', 'LF', 'DD', 'FF', 'CA', 'ZZ')
        WHEN 'ContentsFileKind' THEN ELT(FIND_IN_SET(v, '0,1,2,3,4,5,6,7,8,99'), 'Nothing', 'MetaFile', 'AvFile',
            'Bookmark', 'Snapshot', 'Thumbnail', 'WCAMFile', 'MP4', 'VTT', 'ElseFile')
        WHEN 'ContentsFileStatus' THEN ELT(v + 1, 'Nothing', 'Uploading', 'UploadStop', 'UploadError', 'Complete')
        WHEN 'AddtoLibSource' THEN ELT(v + 1, 'Nothing', 'IngestArea', 'OutsideMedia', 'DirectoryDirect')
        WHEN 'ContentsEventKind' THEN ELT(FIND_IN_SET(v, '0,1,99'), 'Nothing', 'Snapshot', 'UserInput')
        WHEN 'DriveAttribute' THEN ELT(FIND_IN_SET(v, '0,1,2,4,8,16,32,64,128,256,512,1024,2048'), 'Nothing', 'ContentsInBox',
            'Library', 'Archive', 'Invalid', 'FELog', 'ErrLog', 'Module', 'Temporary', 'Unmanaged', 'Deleted', 'Source', 'Rollover')
    END;
END //

-- One item of a contents list (Type) as the XML of its ContentsDetailInfo class.
DROP FUNCTION IF EXISTS bes_item_xml //
CREATE FUNCTION bes_item_xml(pEContentsID INT, pType SMALLINT, pNo INT) RETURNS TEXT NOT DETERMINISTIC READS SQL DATA
BEGIN
    DECLARE v_ins DATETIME DEFAULT (SELECT c.InsertDate FROM Contents c WHERE c.EContentsID = pEContentsID);
    RETURN CASE pType
        WHEN 2 THEN CONCAT('<ContentsDriveDetail>', bes_xml_number('pathNo', pNo),
            bes_xml_number('driveID', bes_attr(pEContentsID, 2, pNo, 'DriveID')),
            bes_drive_detail_xml(bes_attr(pEContentsID, 2, pNo, 'DriveID'), bes_attr(pEContentsID, 2, pNo, 'Path')),
            bes_xml_text('path', bes_attr(pEContentsID, 2, pNo, 'Path')),
            bes_xml_flag('invalid', bes_attr(pEContentsID, 2, pNo, 'Invalid')), bes_xml_date('insertDate', v_ins),
            bes_xml_date('updateDate', bes_date(bes_attr(pEContentsID, 2, pNo, 'UpdateDate'))), bes_xml_number('contentsID', pEContentsID),
            '</ContentsDriveDetail>')
        WHEN 6 THEN CONCAT('<ContentsFilesDetail>', bes_xml_number('no', pNo),
            bes_xml_text('kind', bes_enum_name('ContentsFileKind', bes_attr(pEContentsID, 6, pNo, 'Kind'))),
            bes_xml_text('key', bes_attr(pEContentsID, 6, pNo, 'FKey')), bes_xml_text('fileName', bes_attr(pEContentsID, 6, pNo, 'FileName')),
            bes_xml_text('status', bes_enum_name('ContentsFileStatus', bes_attr(pEContentsID, 6, pNo, 'Status'))),
            bes_xml_date('regStart', bes_date(bes_attr(pEContentsID, 6, pNo, 'RegStart'))),
            bes_xml_date('regEnd', bes_date(bes_attr(pEContentsID, 6, pNo, 'RegEnd'))),
            bes_xml_text('regSource', bes_enum_name('AddtoLibSource', bes_attr(pEContentsID, 6, pNo, 'RegSource'))),
            bes_xml_number('compSize', bes_attr(pEContentsID, 6, pNo, 'CompSize')), bes_xml_date('insertDate', v_ins),
            bes_xml_number('contentsID', pEContentsID), '</ContentsFilesDetail>')
        WHEN 4 THEN CONCAT('<ContentsBookDetail>', bes_xml_number('seq', pNo),
            bes_xml_text('field4', bes_attr(pEContentsID, 4, pNo, 'Field4')), bes_xml_text('field5', bes_attr(pEContentsID, 4, pNo, 'Field5')),
            bes_xml_number('frame', bes_attr(pEContentsID, 4, pNo, 'Frame')), bes_xml_text('md5Key', bes_attr(pEContentsID, 4, pNo, 'MD5Key')),
            bes_xml_date('timeStamp', bes_date(bes_attr(pEContentsID, 4, pNo, 'TimeStamp'))),
            bes_xml_text('eventKind', bes_enum_name('ContentsEventKind', bes_attr(pEContentsID, 4, pNo, 'Kind'))),
            bes_xml_text('eventType', bes_attr(pEContentsID, 4, pNo, 'EType')), bes_xml_text('eventDesc', bes_attr(pEContentsID, 4, pNo, 'EDesc')),
            bes_xml_date('insertDate', v_ins), '</ContentsBookDetail>')
        WHEN 9 THEN CONCAT('<ContentsOfcrDetail>', bes_xml_number('no', pNo),
            bes_xml_text('first', bes_attr(pEContentsID, 9, pNo, 'First')), bes_xml_text('middle', bes_attr(pEContentsID, 9, pNo, 'Middle')),
            bes_xml_text('last', bes_attr(pEContentsID, 9, pNo, 'Last')), bes_xml_text('oid', bes_attr(pEContentsID, 9, pNo, 'OID')),
            '</ContentsOfcrDetail>')
        WHEN 13 THEN CONCAT('<ContentsParamDetail>', bes_xml_number('no', pNo),
            bes_xml_text('param1', bes_attr(pEContentsID, 13, pNo, 'Param1')), bes_xml_text('param2', bes_attr(pEContentsID, 13, pNo, 'Param2')),
            bes_xml_text('param3', bes_attr(pEContentsID, 13, pNo, 'Param3')), bes_xml_text('param4', bes_attr(pEContentsID, 13, pNo, 'Param4')),
            bes_xml_text('param5', bes_attr(pEContentsID, 13, pNo, 'Param5')), bes_xml_text('param6', bes_attr(pEContentsID, 13, pNo, 'Param6')),
            bes_xml_text('param7', bes_attr(pEContentsID, 13, pNo, 'Param7')), bes_xml_text('param8', bes_attr(pEContentsID, 13, pNo, 'Param8')),
            bes_xml_text('param9', bes_attr(pEContentsID, 13, pNo, 'Param9')), bes_xml_text('param10', bes_attr(pEContentsID, 13, pNo, 'Param10')),
            '</ContentsParamDetail>')
    END;
END //

-- A list of a contents (Type, as the element pName) as XML.
DROP FUNCTION IF EXISTS bes_list_xml //
CREATE FUNCTION bes_list_xml(pEContentsID INT, pType SMALLINT, pName VARCHAR(32)) RETURNS TEXT NOT DETERMINISTIC READS SQL DATA
    RETURN CONCAT('<', pName, '>', IFNULL((SELECT GROUP_CONCAT(bes_item_xml(pEContentsID, pType, n.No) ORDER BY n.No SEPARATOR '')
        FROM (SELECT DISTINCT x.No FROM ContentsAttr x WHERE x.EContentsID = pEContentsID AND x.Type = pType) n), ''), '</', pName, '>') //

-- The detail of a contents: in column Info the XML of ContentsDetailInfo with the parts Load
-- (ContentsInfoLoad) asks for, of those the database holds (entity, files, bookmarks, officers,
-- file information, drives, case files, parameters); no thumbnail. No row when there is none.
DROP PROCEDURE IF EXISTS gsp_ContentsInfoGet //
CREATE PROCEDURE gsp_ContentsInfoGet(IN SystemID SMALLINT, IN EContentID INT, IN `Load` INT, IN IsPrmtUserID TINYINT,
    IN ProcUserID INT, IN RequestID BIGINT)
    SELECT CONCAT('<ContentsDetailInfo>', bes_xml_number('sysID', v.SystemID), bes_xml_number('entityID', v.EContentsID),
        IF(`Load` & 0x1, CONCAT('<entity>', bes_xml_text('status', bes_enum_name('ContentsStatus', v.Status)),
            bes_xml_text('kind', bes_enum_name('ContentsKind', v.ContentsKind)), bes_xml_text('recVersion', v.RecVersion),
            bes_xml_text('metaVersion', v.MetaVersion), bes_xml_text('tvSystem', v.TVSystem), bes_xml_text('firmwareVersion', v.FirmwareVersion),
            bes_xml_text('title', v.Title), bes_xml_text('note', v.Note), bes_xml_date('addtoLib', bes_date(v.AddtoLib)),
            bes_xml_text('source', bes_enum_name('AddtoLibSource', v.Source)), bes_xml_text('key1', v.Key1), bes_xml_text('key2', v.Key2),
            bes_xml_text('key3', v.Key3), bes_xml_flag('noAutoDelete', v.NoAutoDelete), bes_xml_number('preEntityID', v.PreEContentsID),
            bes_xml_number('nextEntityID', v.NextEContentsID), bes_xml_date('insertDate', v.InsertDate), '</entity>'), ''),
        IF(`Load` & 0x100, bes_list_xml(v.EContentsID, 2, 'drive'), ''),
        IF(`Load` & 0x2, bes_list_xml(v.EContentsID, 6, 'file'), ''),
        IF(`Load` & 0x4, bes_list_xml(v.EContentsID, 4, 'book'), ''),
        IF(`Load` & 0x20, CONCAT('<fileInfo>', bes_xml_text('fileName', bes_attr(v.EContentsID, 7, 1, 'FileName')),
            bes_xml_text('timeZone', v.TZone), bes_xml_text('timeZone2', v.TZone2), bes_xml_text('timeZoneGmt', v.TZoneGmt),
            bes_xml_text('recEvent', bes_attr(v.EContentsID, 7, 1, 'RecEvent')),
            bes_xml_text('stopEvent', bes_attr(v.EContentsID, 7, 1, 'StopEvent')), bes_xml_date('preStart', v.PreRecST),
            bes_xml_date('recStart', v.RecST), bes_xml_date('recEnd', v.RecET), bes_xml_number('recDR', v.RecDR),
            bes_xml_flag('interval', bes_attr(v.EContentsID, 7, 1, 'Interval')), bes_xml_flag('loop', bes_attr(v.EContentsID, 7, 1, 'Loop')),
            bes_xml_text('shiftStart', v.ShiftStart), bes_xml_text('shiftEnd', bes_attr(v.EContentsID, 7, 1, 'ShiftEnd')),
            bes_xml_text('field1', v.Field1), bes_xml_text('field2', v.Field2), bes_xml_text('field3', v.Field3), bes_xml_text('field4', v.Field4),
            bes_xml_text('field5', v.Field5), bes_xml_text('gs', bes_attr(v.EContentsID, 7, 1, 'GS')),
            bes_xml_text('vCH', bes_attr(v.EContentsID, 7, 1, 'VCH')), bes_xml_text('linkSource', bes_attr(v.EContentsID, 7, 1, 'LinkSource')),
            bes_xml_text('prevFName', bes_attr(v.EContentsID, 7, 1, 'PreFName')),
            bes_xml_text('nextFName', bes_attr(v.EContentsID, 7, 1, 'NextFName')), '</fileInfo>'), ''),
        IF(`Load` & 0x8, bes_list_xml(v.EContentsID, 9, 'officer'), ''),
        IF(`Load` & 0x200, CONCAT('<casefile>', IFNULL((SELECT GROUP_CONCAT(CONCAT('<ContentsCaseFileDetail>', bes_xml_number('caseFileID', f.CaseFileID),
            bes_xml_text('name', f.Name), bes_xml_text('number', f.Number), bes_xml_date('insertDate', f.InsertDate), '</ContentsCaseFileDetail>')
            ORDER BY f.CaseFileID SEPARATOR '') FROM CaseFileContents l JOIN CaseFile f ON f.CaseFileID = l.CaseFileID
            WHERE l.EContentsID = v.EContentsID), ''), '</casefile>'), ''),
        IF(`Load` & 0x10000, bes_list_xml(v.EContentsID, 13, 'parameter'), ''),
        '</ContentsDetailInfo>') AS Info, NULL AS Thumbnail
    FROM ContentsView v WHERE v.EContentsID = EContentID AND (SystemID IS NULL OR v.SystemID = SystemID) //
DELIMITER ;

-- The values contents have been given, one list a kind (ContentsGetParam.ParamKind: 1 and 2 the
-- officers' names, 4 to 64 the free fields, 128 the classifications, 256 the case file
-- numbers, 512 the GPIO names), offered when more contents are named.
CREATE TABLE ContentsParamList (
    SystemID SMALLINT NOT NULL,
    Kind INT NOT NULL,
    Item VARCHAR(255) NOT NULL,
    UpdateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (SystemID, Kind, Item)
);

DELIMITER //
-- Adds the values of the contents pEContentsID (all when NULL) to the lists of the kinds pKinds.
DROP PROCEDURE IF EXISTS bes_paramlist_add //
CREATE PROCEDURE bes_paramlist_add(IN pSystemID SMALLINT, IN pEContentsID INT, IN pKinds INT)
    INSERT IGNORE INTO ContentsParamList (SystemID, Kind, Item)
    SELECT c.SystemID, p.Kind, LEFT(p.Item, 255) FROM (
        SELECT v.EContentsID, 1 AS Kind, v.Ofc1Name AS Item FROM ContentsView v
        UNION ALL SELECT v.EContentsID, 2, v.Ofc2Name FROM ContentsView v
        UNION ALL SELECT v.EContentsID, 4, v.Field1 FROM ContentsView v
        UNION ALL SELECT v.EContentsID, 8, v.Field2 FROM ContentsView v
        UNION ALL SELECT v.EContentsID, 16, v.Field3 FROM ContentsView v
        UNION ALL SELECT v.EContentsID, 32, v.Field4 FROM ContentsView v
        UNION ALL SELECT v.EContentsID, 64, v.Field5 FROM ContentsView v
        UNION ALL SELECT t.EContentsID, 128, t.Tag FROM ContentsTag t
        UNION ALL SELECT l.EContentsID, 256, f.Number FROM CaseFileContents l JOIN CaseFile f ON f.CaseFileID = l.CaseFileID
        UNION ALL SELECT x.EContentsID, 512, x.Value FROM ContentsAttr x WHERE x.Type = 8 AND x.Name = 'Name') p
    JOIN Contents c ON c.EContentsID = p.EContentsID
    WHERE (pSystemID IS NULL OR c.SystemID = pSystemID) AND (pEContentsID IS NULL OR p.EContentsID = pEContentsID)
      AND (p.Kind & pKinds) <> 0 AND IFNULL(p.Item, '') <> '' //

-- The lists of the kinds LoadInfo asks for, one column each (Ofc1, Ofc2, Field1 to 5, Classify,
-- CaseFile, GPIO): their last change (ValD) and, with Data, their values.
DROP PROCEDURE IF EXISTS gsp_ContentsParameterGet //
CREATE PROCEDURE gsp_ContentsParameterGet(IN SystemID SMALLINT, IN Data TINYINT, IN LoadInfo INT, IN ProcUserID INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_ParamXml;
    CREATE TEMPORARY TABLE tmp_ParamXml (Kind INT PRIMARY KEY, Xml MEDIUMTEXT)
        SELECT k.Kind, CONCAT('<Root><Row SystemID="', IFNULL(SystemID, 0), '" ValD="',
               DATE_FORMAT(IFNULL((SELECT MAX(l.UpdateDate) FROM ContentsParamList l WHERE (SystemID IS NULL OR l.SystemID = SystemID) AND l.Kind = k.Kind), NOW()), '%Y-%m-%dT%H:%i:%s'),
               '">', IF(Data, IFNULL((SELECT GROUP_CONCAT(CONCAT('<Item Item="', bes_xml(l.Item), '" />') ORDER BY l.Item SEPARATOR '')
                   FROM ContentsParamList l WHERE (SystemID IS NULL OR l.SystemID = SystemID) AND l.Kind = k.Kind), ''), ''), '</Row></Root>') AS Xml
        FROM (SELECT 1 AS Kind UNION ALL SELECT 2 UNION ALL SELECT 4 UNION ALL SELECT 8 UNION ALL SELECT 16 UNION ALL SELECT 32
              UNION ALL SELECT 64 UNION ALL SELECT 128 UNION ALL SELECT 256 UNION ALL SELECT 512) k
        WHERE (k.Kind & LoadInfo) <> 0;
    SELECT (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 1) AS Ofc1, (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 2) AS Ofc2,
           (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 4) AS Field1, (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 8) AS Field2,
           (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 16) AS Field3, (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 32) AS Field4,
           (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 64) AS Field5, (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 128) AS Classify,
           (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 256) AS CaseFile, (SELECT p.Xml FROM tmp_ParamXml p WHERE p.Kind = 512) AS GPIO;
END //

-- Builds the lists of the kinds ItemID anew from the contents of the system.
DROP PROCEDURE IF EXISTS gsp_ContentsParameterReconstruct //
CREATE PROCEDURE gsp_ContentsParameterReconstruct(IN SystemID SMALLINT, IN ItemID INT, IN ProcUserID INT)
BEGIN
    DELETE FROM ContentsParamList WHERE (SystemID IS NULL OR ContentsParamList.SystemID = SystemID) AND (ContentsParamList.Kind & ItemID) <> 0;
    CALL bes_paramlist_add(SystemID, NULL, ItemID);
END //
DELIMITER ;

-- Publishing (disc writing) rules, and the publishing asked for contents.
CREATE TABLE PublishRule (
    PublishRuleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    PublishRuleName VARCHAR(255) NOT NULL,
    PublishRulePriority INT NOT NULL DEFAULT 0,
    PublishRuleRetention INT NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;
CREATE TABLE ContentsPublish (
    PublishID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID SMALLINT NOT NULL,
    EContentsID INT NOT NULL,
    PublishRuleID INT NULL,
    PublishUserID INT NULL,
    PublishPriority INT NULL,
    PublishComments TEXT NULL,
    PublishEmails TEXT NULL,
    PublishRetention INT NULL,
    PublishCaseFile VARCHAR(255) NULL,
    InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    FOREIGN KEY (EContentsID) REFERENCES Contents (EContentsID) ON DELETE CASCADE
);

DELIMITER //
DROP PROCEDURE IF EXISTS gsp_PublishRulesSearch //
CREATE PROCEDURE gsp_PublishRulesSearch(IN SystemID SMALLINT)
    SELECT r.PublishRuleID, r.PublishRuleName, r.PublishRulePriority, r.PublishRuleRetention FROM PublishRule r
    WHERE (SystemID IS NULL OR r.SystemID = SystemID) ORDER BY r.PublishRulePriority, r.PublishRuleID //

-- Asks for a contents to be published by a rule (PublishID: the request); ContentsNoExist when
-- there is no such contents.
DROP PROCEDURE IF EXISTS gsp_PublishAdd //
CREATE PROCEDURE gsp_PublishAdd(IN SystemID SMALLINT, IN EContentsID INT, IN PublishRuleID INT, IN PublishUserID INT,
    IN PublishPriority INT, IN PublishComments TEXT, IN PublishEmails TEXT, IN PublishRetention INT,
    IN PublishCaseFile VARCHAR(255), OUT PublishID INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Contents c WHERE c.EContentsID = EContentsID) THEN
        CALL bes_raise(101, 'ContentsNoExist');
    END IF;
    INSERT INTO ContentsPublish (SystemID, EContentsID, PublishRuleID, PublishUserID, PublishPriority, PublishComments,
        PublishEmails, PublishRetention, PublishCaseFile)
    VALUES (SystemID, EContentsID, PublishRuleID, PublishUserID, PublishPriority, PublishComments, PublishEmails,
        PublishRetention, PublishCaseFile);
    SET PublishID = LAST_INSERT_ID();
END //

-- For the contents StartID to EndID (in a status of ContStatus when given): the evidence rules
-- that take them and they have not yet (NewEvd), that take them and they have (CurEvd), that
-- they have and no longer take them (DelEvd), all that take them (DatEvd), each with the drive
-- chains of its drives (bes_evidence_xml); with IgnoreNoChange only contents that change.
-- Finish: the last ID looked at.
DROP PROCEDURE IF EXISTS gsp_EvideceRuleAllocate //
CREATE PROCEDURE gsp_EvideceRuleAllocate(IN SystemID SMALLINT, IN StartID INT, IN EndID INT, IN ContStatus INT,
    IN IgnoreNoChange TINYINT, IN CheckDrive TINYINT, IN CheckPermission TINYINT, IN boWithoutSplit TINYINT,
    IN IncludeUnmanaged TINYINT, IN ProcUserID INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_Alloc;
    CREATE TEMPORARY TABLE tmp_Alloc (EContentsID INT, EvidenceID INT, Takes TINYINT, Has TINYINT, Priority INT)
        SELECT c.EContentsID, r.EvidenceID, bes_evidence_takes(r.EvidenceID, c.EContentsID) AS Takes,
               EXISTS (SELECT 1 FROM ContentsEvidence e WHERE e.EContentsID = c.EContentsID AND e.EvidenceID = r.EvidenceID) AS Has,
               r.Priority
        FROM Contents c JOIN EvidenceRule r ON r.SystemID = c.SystemID
        WHERE c.SystemID = SystemID AND c.EContentsID BETWEEN StartID AND EndID
          AND (ContStatus IS NULL OR ContStatus = 0 OR (c.Status & ContStatus) <> 0);
    DELETE FROM tmp_Alloc WHERE tmp_Alloc.Takes = 0 AND tmp_Alloc.Has = 0;
    SELECT EndID AS Finish, a.EContentsID,
           IF(SUM(a.Takes AND NOT a.Has) > 0, CONCAT('<Root>', GROUP_CONCAT(IF(a.Takes AND NOT a.Has, bes_evidence_xml(a.EvidenceID), '')
               ORDER BY a.Priority, a.EvidenceID SEPARATOR ''), '</Root>'), NULL) AS NewEvd,
           IF(SUM(a.Takes AND a.Has) > 0, CONCAT('<Root>', GROUP_CONCAT(IF(a.Takes AND a.Has, bes_evidence_xml(a.EvidenceID), '')
               ORDER BY a.Priority, a.EvidenceID SEPARATOR ''), '</Root>'), NULL) AS CurEvd,
           IF(SUM(a.Has AND NOT a.Takes) > 0, CONCAT('<Root>', GROUP_CONCAT(IF(a.Has AND NOT a.Takes, bes_evidence_xml(a.EvidenceID), '')
               ORDER BY a.Priority, a.EvidenceID SEPARATOR ''), '</Root>'), NULL) AS DelEvd,
           NULL AS NoEvd, SUM(a.Takes <> a.Has) > 0 AS DrvChange, SUM(a.Takes <> a.Has) > 0 AS PmtChange,
           IF(SUM(a.Takes) > 0, CONCAT('<Root>', GROUP_CONCAT(IF(a.Takes, bes_evidence_xml(a.EvidenceID), '')
               ORDER BY a.Priority, a.EvidenceID SEPARATOR ''), '</Root>'), NULL) AS DatEvd
    FROM tmp_Alloc a GROUP BY a.EContentsID
    HAVING NOT IFNULL(IgnoreNoChange, 0) OR SUM(a.Takes <> a.Has) > 0
    UNION ALL
    SELECT EndID, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL FROM DUAL
    WHERE NOT EXISTS (SELECT 1 FROM tmp_Alloc a WHERE NOT IFNULL(IgnoreNoChange, 0) OR a.Takes <> a.Has)
    ORDER BY EContentsID IS NULL, EContentsID;
END //
DELIMITER ;

DELIMITER //
-- The rights (Permission bits) a user has on a contents: those its permissions give the user
-- and the user's groups, less those they deny (SystemDeny with the bit); a contents without
-- permissions of its own leaves the user's rights (UserInfo and groups, as at login).
DROP FUNCTION IF EXISTS bes_rights //
CREATE FUNCTION bes_rights(pEContentsID INT, pUserID INT) RETURNS BIGINT NOT DETERMINISTIC READS SQL DATA
BEGIN
    DECLARE v_allow BIGINT DEFAULT 0;
    DECLARE v_deny BIGINT DEFAULT 0;
    IF EXISTS (SELECT 1 FROM ContentsPermit p WHERE p.EContentsID = pEContentsID) THEN
        SELECT IFNULL(BIT_OR(IF(p.Permission & 0x0100000000000000, 0, p.Permission)), 0),
               IFNULL(BIT_OR(IF(p.Permission & 0x0100000000000000, p.Permission & ~0x0F00000000000000, 0)), 0)
        INTO v_allow, v_deny
        FROM ContentsPermit p
        WHERE p.EContentsID = pEContentsID AND ((p.Kind = 'U' AND p.ID = pUserID)
            OR (p.Kind = 'G' AND EXISTS (SELECT 1 FROM GroupMember m WHERE m.GroupID = p.ID AND m.UserID = pUserID)));
    ELSE
        SELECT u.Permission | IFNULL((SELECT BIT_OR(g.Permission) FROM GroupMember m JOIN GroupInfo g ON g.GroupID = m.GroupID
                   WHERE m.UserID = u.UserID), 0),
               u.DenyPermission | IFNULL((SELECT BIT_OR(g.DenyPermission) FROM GroupMember m JOIN GroupInfo g ON g.GroupID = m.GroupID
                   WHERE m.UserID = u.UserID), 0)
        INTO v_allow, v_deny FROM UserInfo u WHERE u.UserID = pUserID;
    END IF;
    RETURN IFNULL(v_allow, 0) & ~IFNULL(v_deny, 0);
END //

-- What the user ProcUserID may do with each contents of Param (CreateGetPermissionXML), in one
-- row: Permission, an element a contents (Result 0, or ContentsNoExist's 101) with its rights
-- and the flags they give.
DROP PROCEDURE IF EXISTS gsp_ContentsGetPermission //
CREATE PROCEDURE gsp_ContentsGetPermission(IN Param LONGTEXT, IN ProcUserID INT)
BEGIN
    CALL bes_args('g', Param);
    SELECT CONCAT('<Root>', IFNULL(GROUP_CONCAT(CONCAT('<Row Result="', IF(t.Found IS NULL, 101, 0),
               '" SystemID="', IFNULL(t.Sys, ''), '" EContentsID="', t.ID, '"',
               IF(t.Found IS NULL, '', CONCAT(' UserID="', IFNULL(ProcUserID, 0), '" Permission="', t.Rights,
                   '" Play="', (t.Rights & 0x2) <> 0, '" RegInfo="', (t.Rights & 0x20) <> 0, '" Del="', (t.Rights & 0x40) <> 0,
                   '" Verify="', (t.Rights & 0x80) <> 0, '" Export="', (t.Rights & 0x100) <> 0, '" Archive="', (t.Rights & 0x2000000) <> 0,
                   '" AllFiles="', (t.Rights & 0x8000000) <> 0, '" OwnFile="', (t.Rights & 0x10000000) <> 0,
                   '" NoAnyOID="', (t.Rights & 0x20000000) <> 0, '" Classify="', (t.Rights & 0x40000000) <> 0,
                   '" Bookmark="', (t.Rights & 0x80000000) <> 0, '" Snapshots="', (t.Rights & 0x100000000) <> 0,
                   '" Property="', (t.Rights & 0x200000000) <> 0, '" VerifyFile="', (t.Rights & 0x800000000) <> 0,
                   '" Redact="', (t.Rights & 0x1000000000) <> 0, '" Publish="', (t.Rights & 0x2000000000) <> 0, '"')),
               ' />') ORDER BY t.RowNo SEPARATOR ''), ''), '</Root>') AS Permission
    FROM (SELECT i.RowNo, s.Value AS Sys, i.Value AS ID, c.EContentsID AS Found, bes_rights(c.EContentsID, ProcUserID) AS Rights
          FROM tmp_Args i
              LEFT JOIN tmp_Args s ON s.Doc = 'g' AND s.RowNo = i.RowNo AND s.Name = 'SystemID'
              LEFT JOIN Contents c ON c.EContentsID = CAST(i.Value AS SIGNED) AND (s.Value IS NULL OR c.SystemID = CAST(s.Value AS SIGNED))
          WHERE i.Doc = 'g' AND i.Name = 'ID') t;
END //
DELIMITER ;

-- Server settings, machines, software, logs

-- The settings manager (Base/ServerSetting*.cs), the machine and software manager
-- (Base/MachineManager.cs) and the log manager (Base/LogManager.cs).

DELIMITER //

-- Text of an attribute or element of an XML parameter (the managers write them as
-- <Root><Args .../></Root>); NULL when the document or the node is missing. ExtractValue leaves
-- the entities the managers write (ConvertAPOS, SecurityElement.Escape) as they are: they are
-- turned back here.
DROP FUNCTION IF EXISTS bes_xml_value //
CREATE FUNCTION bes_xml_value(xml LONGTEXT, path VARCHAR(512)) RETURNS LONGTEXT DETERMINISTIC
BEGIN
    IF xml IS NULL OR ExtractValue(xml, CONCAT('count(', path, ')')) = 0 THEN
        RETURN NULL;
    END IF;
    RETURN bes_unxml(ExtractValue(xml, path));
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- System settings: one row per system and parameter (Base/ParamName.cs); a parameter keeps its
-- value in ValN (numbers), ValS (text), ValB (flags) or ValD (dates).
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS SystemSetting;
CREATE TABLE SystemSetting (
    SystemID    SMALLINT NOT NULL,
    IParamID    INT NOT NULL,
    ParamName   VARCHAR(64) NOT NULL,
    ValN        BIGINT NULL,
    ValS        VARCHAR(2048) NULL,
    ValB        TINYINT(1) NULL,
    ValD        DATETIME(3) NULL,
    UpdateDate  DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    PRIMARY KEY (SystemID, IParamID)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

-- Writes one parameter, adding its row when missing (the schedule settings, which name it).
DROP PROCEDURE IF EXISTS bes_setting_put //
CREATE PROCEDURE bes_setting_put(IN SystemID SMALLINT, IN IParamID INT, IN ParamName VARCHAR(64),
    IN ValN BIGINT, IN ValB TINYINT, IN ValD DATETIME(3))
BEGIN
    INSERT INTO SystemSetting (SystemID, IParamID, ParamName, ValN, ValB, ValD)
        VALUES (SystemID, IParamID, ParamName, ValN, ValB, ValD)
        ON DUPLICATE KEY UPDATE ParamName = VALUES(ParamName), ValN = VALUES(ValN), ValB = VALUES(ValB),
            ValD = VALUES(ValD), UpdateDate = NOW(3);
END //

-- Changes one existing parameter. A parameter the system does not have is refused with the
-- @ErrorCode the caller hands in: 60000 + a DBErrorID (ErrorCode.ErrCodeDataNotFoundError,
-- ProcessErrorCode, ProcessCode) or a DBErrorID (the password settings' 515, 509).
DROP PROCEDURE IF EXISTS gsp_SystemSettingAdd //
CREATE PROCEDURE gsp_SystemSettingAdd(IN SystemID SMALLINT, IN IParamID INT, IN ParamName VARCHAR(64),
    IN ValN BIGINT, IN ValS VARCHAR(2048), IN ValB TINYINT, IN ErrorCode INT, IN ProcUserID BIGINT,
    IN OnTransact TINYINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM SystemSetting s WHERE s.SystemID = SystemID AND s.IParamID = IParamID) THEN
        CALL bes_raise(IF(IFNULL(ErrorCode, 501) >= 60000, ErrorCode - 60000, IFNULL(ErrorCode, 501)),
            CONCAT('No setting ', IFNULL(IParamID, 'NULL')));
    END IF;
    UPDATE SystemSetting s
        SET s.ParamName = IFNULL(ParamName, s.ParamName), s.ValN = ValN, s.ValS = ValS, s.ValB = ValB,
            s.UpdateDate = NOW(3)
        WHERE s.SystemID = SystemID AND s.IParamID = IParamID;
END //

-- All parameters of the system: the network and the "other" settings are read from it by IParamID.
DROP PROCEDURE IF EXISTS gsp_SettingNetworkSearch //
CREATE PROCEDURE gsp_SettingNetworkSearch(IN SystemID SMALLINT, IN ProcUserID BIGINT)
BEGIN
    SELECT s.SystemID, s.IParamID, s.ParamName, s.ValN, s.ValS, s.ValB, s.ValD
        FROM SystemSetting s WHERE s.SystemID = SystemID ORDER BY s.IParamID;
END //

DROP PROCEDURE IF EXISTS gsp_SettingScheduleSearch //
CREATE PROCEDURE gsp_SettingScheduleSearch(IN SystemID SMALLINT, IN ProcUserID BIGINT)
BEGIN
    SELECT s.SystemID, s.IParamID, s.ParamName, s.ValN, s.ValS, s.ValB, s.ValD
        FROM SystemSetting s WHERE s.SystemID = SystemID AND s.IParamID BETWEEN 10000 AND 10999
        ORDER BY s.IParamID;
END //

-- Writes the schedule items handed in (each with the name of its parameter); the others stay.
DROP PROCEDURE IF EXISTS gsp_SettingScheduleAdd //
CREATE PROCEDURE gsp_SettingScheduleAdd(IN SystemID SMALLINT,
    IN delSchedule DATETIME(3), IN delScheduleName VARCHAR(64),
    IN AlertUpload INT, IN AlertUploadName VARCHAR(64),
    IN CaseFileRetention TINYINT, IN CaseFileRetentionName VARCHAR(64),
    IN SendtoGroup INT, IN SendtoGroupName VARCHAR(64),
    IN WorkTime INT, IN WorkTimeName VARCHAR(64), IN ProcUserID BIGINT)
BEGIN
    IF delSchedule IS NOT NULL THEN
        CALL bes_setting_put(SystemID, 10000, IFNULL(delScheduleName, 'ScheduleDelScheduleName'), NULL, NULL, delSchedule);
    END IF;
    IF AlertUpload IS NOT NULL THEN
        CALL bes_setting_put(SystemID, 10009, IFNULL(AlertUploadName, 'ScheduleAlertUploadingName'), AlertUpload, NULL, NULL);
    END IF;
    IF CaseFileRetention IS NOT NULL THEN
        CALL bes_setting_put(SystemID, 10008, IFNULL(CaseFileRetentionName, 'ScheduleCaseFileRetentionName'), NULL, CaseFileRetention, NULL);
    END IF;
    IF SendtoGroup IS NOT NULL THEN
        CALL bes_setting_put(SystemID, 10010, IFNULL(SendtoGroupName, 'ScheduleSendtoGroup'), SendtoGroup, NULL, NULL);
    END IF;
    IF WorkTime IS NOT NULL THEN
        CALL bes_setting_put(SystemID, 10007, IFNULL(WorkTimeName, 'ScheduleWorkTimeName'), WorkTime, NULL, NULL);
    END IF;
END //

-- The password policy and the network authentication parameters (11000-11089).
DROP PROCEDURE IF EXISTS gsp_PasswordPolicyGet //
CREATE PROCEDURE gsp_PasswordPolicyGet(IN SystemID SMALLINT, IN ProcUserID BIGINT)
BEGIN
    SELECT s.SystemID, s.IParamID, s.ParamName, s.ValN, s.ValS, s.ValB
        FROM SystemSetting s WHERE s.SystemID = SystemID AND s.IParamID BETWEEN 11000 AND 11089
        ORDER BY s.IParamID;
END //

DROP PROCEDURE IF EXISTS gsp_NWAuthFileRemoteUpdateGet //
CREATE PROCEDURE gsp_NWAuthFileRemoteUpdateGet(IN SystemID SMALLINT, IN ProcUserID BIGINT)
BEGIN
    SELECT s.SystemID, s.IParamID, s.ParamName, s.ValB
        FROM SystemSetting s WHERE s.SystemID = SystemID AND s.IParamID IN (11091, 11092)
        ORDER BY s.IParamID;
END //
DELIMITER ;

-- The login and the machine each system was installed with (ServerSetting.NewDBConnectionSet).
DROP TABLE IF EXISTS ICVSystemInfo;
CREATE TABLE ICVSystemInfo (
    SystemID    SMALLINT NOT NULL PRIMARY KEY,
    LoginUser   VARCHAR(128) NULL,
    InstMachine VARCHAR(256) NULL,
    UpdateDate  DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

DROP PROCEDURE IF EXISTS gsp_ICVSystemInfoGet //
CREATE PROCEDURE gsp_ICVSystemInfoGet()
BEGIN
    SELECT i.SystemID, i.LoginUser, i.InstMachine FROM ICVSystemInfo i ORDER BY i.SystemID;
END //

DROP PROCEDURE IF EXISTS gsp_ICVSystemInfoSet //
CREATE PROCEDURE gsp_ICVSystemInfoSet(IN SystemID SMALLINT, IN NewUser VARCHAR(128), IN OldUser VARCHAR(128),
    IN NewMachine VARCHAR(256), IN OldMachine VARCHAR(256))
BEGIN
    INSERT INTO ICVSystemInfo (SystemID, LoginUser, InstMachine) VALUES (SystemID, NewUser, NewMachine)
        ON DUPLICATE KEY UPDATE LoginUser = VALUES(LoginUser), InstMachine = VALUES(InstMachine), UpdateDate = NOW(3);
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Server process memos (work left for later: ServerProcMemoItem with its parameters)
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS SettingMemo;
CREATE TABLE SettingMemo (
    MemoID      BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID    SMALLINT NOT NULL,
    Item        INT NOT NULL,
    Param1      VARCHAR(2048) NULL,
    Param2      VARCHAR(2048) NULL,
    Param3      VARCHAR(2048) NULL,
    Param4      VARCHAR(2048) NULL,
    Param5      VARCHAR(2048) NULL,
    Param6      VARCHAR(2048) NULL,
    Number      BIGINT NULL,
    InsertDate  DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    KEY (SystemID, Item)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

-- With @OnlyOne a memo of the same item and number is not added twice: its ID comes back.
DROP PROCEDURE IF EXISTS gsp_SettingMemoAdd //
CREATE PROCEDURE gsp_SettingMemoAdd(IN SystemID SMALLINT, IN Item INT, IN OnlyOne TINYINT,
    IN Param1 VARCHAR(2048), IN Param2 VARCHAR(2048), IN Param3 VARCHAR(2048), IN Param4 VARCHAR(2048),
    IN Param5 VARCHAR(2048), IN Param6 VARCHAR(2048), IN Number BIGINT, IN ProcUserID BIGINT, OUT MemoID BIGINT)
BEGIN
    SET MemoID = NULL;
    IF OnlyOne = 1 THEN
        SELECT MIN(m.MemoID) INTO MemoID FROM SettingMemo m
            WHERE m.SystemID = SystemID AND m.Item = Item AND m.Number <=> Number;
    END IF;
    IF MemoID IS NULL THEN
        INSERT INTO SettingMemo (SystemID, Item, Param1, Param2, Param3, Param4, Param5, Param6, Number)
            VALUES (SystemID, Item, Param1, Param2, Param3, Param4, Param5, Param6, Number);
        SET MemoID = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS gsp_SettingMemoChange //
CREATE PROCEDURE gsp_SettingMemoChange(IN SystemID SMALLINT, IN MemoID BIGINT, IN Item INT,
    IN Param1 VARCHAR(2048), IN Param2 VARCHAR(2048), IN Param3 VARCHAR(2048), IN Param4 VARCHAR(2048),
    IN Param5 VARCHAR(2048), IN Param6 VARCHAR(2048), IN Number BIGINT, IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM SettingMemo m WHERE m.SystemID = SystemID AND m.MemoID = MemoID) THEN
        CALL bes_raise(501, 'No such memo');
    END IF;
    UPDATE SettingMemo m
        SET m.Item = IFNULL(Item, m.Item), m.Param1 = IFNULL(Param1, m.Param1), m.Param2 = IFNULL(Param2, m.Param2),
            m.Param3 = IFNULL(Param3, m.Param3), m.Param4 = IFNULL(Param4, m.Param4),
            m.Param5 = IFNULL(Param5, m.Param5), m.Param6 = IFNULL(Param6, m.Param6),
            m.Number = IFNULL(Number, m.Number)
        WHERE m.SystemID = SystemID AND m.MemoID = MemoID;
END //

DROP PROCEDURE IF EXISTS gsp_SettingMemoDel //
CREATE PROCEDURE gsp_SettingMemoDel(IN SystemID SMALLINT, IN MemoID BIGINT, IN ProcUserID BIGINT)
BEGIN
    DELETE m FROM SettingMemo m WHERE m.SystemID = SystemID AND m.MemoID = MemoID;
END //

DROP PROCEDURE IF EXISTS gsp_SettingMemoSearch //
CREATE PROCEDURE gsp_SettingMemoSearch(IN SystemID SMALLINT, IN MemoID BIGINT, IN Item INT,
    IN Param1 VARCHAR(2048), IN Param2 VARCHAR(2048), IN Param3 VARCHAR(2048), IN Param4 VARCHAR(2048),
    IN Param5 VARCHAR(2048), IN Param6 VARCHAR(2048), IN Number BIGINT, IN ProcUserID BIGINT)
BEGIN
    SELECT m.SystemID, m.MemoID, m.Item, m.Param1, m.Param2, m.Param3, m.Param4, m.Param5, m.Param6,
           m.Number, m.InsertDate
        FROM SettingMemo m
        WHERE m.SystemID = SystemID AND (MemoID IS NULL OR m.MemoID = MemoID) AND (Item IS NULL OR m.Item = Item)
          AND (Param1 IS NULL OR m.Param1 = Param1) AND (Param2 IS NULL OR m.Param2 = Param2)
          AND (Param3 IS NULL OR m.Param3 = Param3) AND (Param4 IS NULL OR m.Param4 = Param4)
          AND (Param5 IS NULL OR m.Param5 = Param5) AND (Param6 IS NULL OR m.Param6 = Param6)
          AND (Number IS NULL OR m.Number = Number)
        ORDER BY m.MemoID;
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Address ranges of the machines of each type (IPMachineType)
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS SettingIPAddress;
CREATE TABLE SettingIPAddress (
    SystemID    SMALLINT NOT NULL,
    No          INT NOT NULL,
    MachineType SMALLINT NOT NULL,
    IPFrom      VARCHAR(64) NULL,
    IPTo        VARCHAR(64) NULL,
    PRIMARY KEY (SystemID, No)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

-- The list handed in (<Args No Type IPFrom IPTo/>) takes the place of the system's list.
DROP PROCEDURE IF EXISTS gsp_SettingIPAddressAdd //
CREATE PROCEDURE gsp_SettingIPAddressAdd(IN SystemID SMALLINT, IN IPAddress LONGTEXT, IN ProcUserID BIGINT)
BEGIN
    DECLARE n, i INT DEFAULT 0;
    DECLARE p VARCHAR(64);
    DELETE a FROM SettingIPAddress a WHERE a.SystemID = SystemID;
    SET n = IFNULL(ExtractValue(IPAddress, 'count(/Root/Args)'), 0);
    WHILE i < n DO
        SET i = i + 1, p = CONCAT('/Root/Args[', i, ']/@');
        INSERT INTO SettingIPAddress (SystemID, No, MachineType, IPFrom, IPTo)
            VALUES (SystemID, i, bes_xml_value(IPAddress, CONCAT(p, 'Type')),
                    bes_xml_value(IPAddress, CONCAT(p, 'IPFrom')), bes_xml_value(IPAddress, CONCAT(p, 'IPTo')));
    END WHILE;
END //

DROP PROCEDURE IF EXISTS gsp_SettingIPAddressSearch //
CREATE PROCEDURE gsp_SettingIPAddressSearch(IN SystemID SMALLINT, IN Type SMALLINT, IN ProcUserID BIGINT)
BEGIN
    SELECT a.SystemID, a.MachineType, a.IPFrom, a.IPTo FROM SettingIPAddress a
        WHERE a.SystemID = SystemID AND (Type IS NULL OR a.MachineType = Type) ORDER BY a.No;
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Drives (library, archive, ... : DriveAttribute) and their rollover
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS Drive;
CREATE TABLE Drive (
    DriveID             INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID            SMALLINT NOT NULL,
    ServerID            SMALLINT NOT NULL DEFAULT 0,
    Drive               VARCHAR(512) NULL,
    Path                VARCHAR(512) NULL,
    Account             VARCHAR(256) NULL,
    Password            VARCHAR(512) NULL,
    Space               INT NOT NULL DEFAULT 0,
    DriveAttr           SMALLINT NOT NULL DEFAULT 0,
    InvalidRecord       INT NOT NULL DEFAULT 0,
    ParentDriveID       INT NULL,
    Priority            INT NULL,
    Protocol            INT NOT NULL DEFAULT 0,
    ServerAddress       VARCHAR(512) NULL,
    Email               VARCHAR(512) NULL,
    ReadTimeout         INT NULL,
    ReadRetry           INT NULL,
    WriteTimeout        INT NULL,
    WriteRetry          INT NULL,
    FreeLimitTeraByte   INT NULL,
    FreeLimitPercentage INT NULL,
    FreeLimitType       INT NULL,
    DeletionMethod      INT NULL,
    InsertDate          DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    KEY (SystemID)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS DriveRollover;
CREATE TABLE DriveRollover (
    DriveID     INT NOT NULL PRIMARY KEY,
    SystemID    SMALLINT NOT NULL,
    Name        VARCHAR(256) NULL,
    Unlimited   TINYINT(1) NOT NULL DEFAULT 0,
    Retention   INT NOT NULL DEFAULT 0,
    NextDrive   INT NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

-- The full path of a place pPath on a drive: the drive's root and path and pPath, joined with the
-- separator the root uses (file and S3 drives; a drive of another protocol is its root alone).
DROP FUNCTION IF EXISTS bes_drive_path //
CREATE FUNCTION bes_drive_path(pDriveID INT, pPath TEXT) RETURNS TEXT NOT DETERMINISTIC READS SQL DATA
    RETURN (SELECT IF(v.Protocol IN (0, 3), CONCAT_WS(IF(v.Drive LIKE '/%', '/', '\\'),
                TRIM(TRAILING '/' FROM TRIM(TRAILING '\\' FROM v.Drive)), NULLIF(v.Path, ''), NULLIF(pPath, '')), v.Drive)
            FROM Drive v WHERE v.DriveID = pDriveID) //

-- The drive of a contents' drive item (ContentsDriveDetail): the place's full path, the drive's
-- account, password and attribute.
DROP FUNCTION IF EXISTS bes_drive_detail_xml //
CREATE FUNCTION bes_drive_detail_xml(pDriveID INT, pPath TEXT) RETURNS TEXT NOT DETERMINISTIC READS SQL DATA
    RETURN IFNULL((SELECT CONCAT(bes_xml_text('fullPath', bes_drive_path(v.DriveID, pPath)), bes_xml_text('account', v.Account),
                bes_xml_text('password', v.Password), bes_xml_text('attr', bes_enum_name('DriveAttribute', v.DriveAttr)))
            FROM Drive v WHERE v.DriveID = pDriveID), '') //

-- A drive as the attributes of an evidence rule's drive element (ContentsManager
-- convertXmlToAttachDrive), closing its start tag, and its parent and priority (dh).
DROP FUNCTION IF EXISTS bes_drive_attrs //
CREATE FUNCTION bes_drive_attrs(pDriveID INT) RETURNS TEXT NOT DETERMINISTIC READS SQL DATA
    RETURN (SELECT CONCAT(' DriveID="', v.DriveID, '" Path="', bes_xml(IFNULL(v.Path, '')),
                '" FullPath="', bes_xml(IFNULL(bes_drive_path(v.DriveID, NULL), '')), '"',
                IFNULL(CONCAT(' Account="', bes_xml(v.Account), '"'), ''), IFNULL(CONCAT(' Password="', bes_xml(v.Password), '"'), ''),
                ' DriveAttr="', v.DriveAttr, '" Protocol="', v.Protocol, '" ReadRetry="', IFNULL(v.ReadRetry, 0),
                '" ReadTimeout="', IFNULL(v.ReadTimeout, 0), '" WriteRetry="', IFNULL(v.WriteRetry, 0),
                '" WriteTimeout="', IFNULL(v.WriteTimeout, 0), '"', IFNULL(CONCAT(' ServerAddress="', bes_xml(v.ServerAddress), '"'), ''),
                IFNULL(CONCAT(' DeletionMethod="', v.DeletionMethod, '"'), ''), '><dh',
                IFNULL(CONCAT(' ParentDriveID="', v.ParentDriveID, '"'), ''), IFNULL(CONCAT(' Priority="', v.Priority, '"'), ''), ' />')
            FROM Drive v WHERE v.DriveID = pDriveID) //

-- One drive chain of an evidence rule as the allocation reads it: a <row> of the drives from
-- pDriveID on along their rollover's next drive (each once), a <td> each with its sub drives.
DROP FUNCTION IF EXISTS bes_drive_chain //
CREATE FUNCTION bes_drive_chain(pDriveID INT) RETURNS TEXT NOT DETERMINISTIC READS SQL DATA
    RETURN (WITH RECURSIVE c (DriveID, NextDriveID) AS (
                SELECT v.DriveID, IFNULL(r.NextDrive, 0) FROM Drive v LEFT JOIN DriveRollover r ON r.DriveID = v.DriveID
                WHERE v.DriveID = pDriveID
                UNION SELECT v.DriveID, IFNULL(r.NextDrive, 0) FROM c JOIN Drive v ON v.DriveID = c.NextDriveID
                    LEFT JOIN DriveRollover r ON r.DriveID = v.DriveID)
            SELECT CONCAT('<row>', GROUP_CONCAT(t.Xml SEPARATOR ''), '</row>')
            FROM (SELECT CONCAT('<td Root="', c.DriveID = pDriveID, '" NextDriveID="', c.NextDriveID, '"><di', bes_drive_attrs(c.DriveID),
                    '<SubDrive>', IFNULL(GROUP_CONCAT(CONCAT('<v', bes_drive_attrs(s.DriveID), '</v>') ORDER BY s.DriveID SEPARATOR ''), ''),
                    '</SubDrive></di></td>') AS Xml
                  FROM c LEFT JOIN Drive s ON s.ParentDriveID = c.DriveID GROUP BY c.DriveID, c.NextDriveID) t) //

-- An evidence rule of an allocation (gsp_EvideceRuleAllocate): its ID and the drive chains of its
-- drives (none when its drives are disabled).
DROP FUNCTION IF EXISTS bes_evidence_xml //
CREATE FUNCTION bes_evidence_xml(pEvidenceID INT) RETURNS TEXT NOT DETERMINISTIC READS SQL DATA
    RETURN CONCAT('<Evidence EvidenceID="', pEvidenceID, '"><Drives><row><Drive>',
        IFNULL((SELECT GROUP_CONCAT(bes_drive_chain(d.DriveID) ORDER BY d.No SEPARATOR '') FROM EvidenceRuleDrive d
            JOIN EvidenceRule r ON r.EvidenceID = d.EvidenceID WHERE d.EvidenceID = pEvidenceID AND r.DriveDisabled = 0), ''),
        '</Drive></row></Drives></Evidence>') //

-- Deletes the drives of @DelDrive (<Args DriveID CheckAssign/>: a drive still holding contents is
-- refused when CheckAssign is set) and adds those of @AddDrive (DriveSet.DriveParam as attributes).
-- With @CheckAddDrive the same place is not added twice; @RegMaxSubDrive limits a drive's sub drives.
DROP PROCEDURE IF EXISTS gsp_DriveAdd //
CREATE PROCEDURE gsp_DriveAdd(IN SystemID SMALLINT, IN DelDrive LONGTEXT, IN AddDrive LONGTEXT,
    IN RegMaxSubDrive INT, IN CheckAddDrive TINYINT, IN ProcUserID BIGINT)
BEGIN
    DECLARE n, i, id, parent INT DEFAULT 0;
    DECLARE p VARCHAR(64);
    DECLARE d, pa, nm VARCHAR(512);
    SET n = IFNULL(ExtractValue(DelDrive, 'count(/Root/Args)'), 0);
    WHILE i < n DO
        SET i = i + 1, p = CONCAT('/Root/Args[', i, ']/@');
        SET id = bes_xml_value(DelDrive, CONCAT(p, 'DriveID'));
        IF bes_bit(bes_xml_value(DelDrive, CONCAT(p, 'CheckAssign'))) = 1 AND bes_drive_contents(id) > 0 THEN
            CALL bes_raise(517, 'The drive holds contents');
        END IF;
        DELETE r FROM DriveRollover r WHERE r.DriveID = id;
        DELETE v FROM Drive v WHERE v.SystemID = SystemID AND v.DriveID = id;
    END WHILE;
    SET n = IFNULL(ExtractValue(AddDrive, 'count(/Root/Args)'), 0), i = 0;
    WHILE i < n DO
        SET i = i + 1, p = CONCAT('/Root/Args[', i, ']/@');
        SET d = bes_xml_value(AddDrive, CONCAT(p, 'Drive')), pa = bes_xml_value(AddDrive, CONCAT(p, 'Path')),
            parent = bes_xml_value(AddDrive, CONCAT(p, 'ParentDriveID')), nm = bes_xml_value(AddDrive, CONCAT(p, 'Name'));
        IF CheckAddDrive = 1 AND EXISTS (SELECT 1 FROM Drive v WHERE v.SystemID = SystemID
                AND v.Drive <=> NULLIF(d, '') AND v.Path <=> NULLIF(pa, '')) THEN
            CALL bes_raise(505, 'The drive is registered');
        END IF;
        IF parent IS NOT NULL AND RegMaxSubDrive IS NOT NULL
                AND (SELECT COUNT(*) FROM Drive v WHERE v.ParentDriveID = parent) >= RegMaxSubDrive THEN
            CALL bes_raise(513, 'Too many sub drives');
        END IF;
        INSERT INTO Drive (SystemID, ServerID, Drive, Path, Account, Password, Space, DriveAttr, InvalidRecord,
                ParentDriveID, Priority, Protocol, ServerAddress, Email, ReadTimeout, ReadRetry, WriteTimeout,
                WriteRetry, FreeLimitTeraByte, FreeLimitPercentage, FreeLimitType, DeletionMethod)
            VALUES (SystemID, IFNULL(bes_xml_value(AddDrive, CONCAT(p, 'ServerID')), 0), NULLIF(d, ''), NULLIF(pa, ''),
                bes_xml_value(AddDrive, CONCAT(p, 'Account')), bes_xml_value(AddDrive, CONCAT(p, 'Password')),
                IFNULL(bes_xml_value(AddDrive, CONCAT(p, 'Space')), 0), IFNULL(bes_xml_value(AddDrive, CONCAT(p, 'Attr')), 0),
                IFNULL(bes_xml_value(AddDrive, CONCAT(p, 'DriveStatus')), 0), parent,
                bes_xml_value(AddDrive, CONCAT(p, 'Priority')), IFNULL(bes_xml_value(AddDrive, CONCAT(p, 'Protocol')), 0),
                bes_xml_value(AddDrive, CONCAT(p, 'ServerAddress')), bes_xml_value(AddDrive, CONCAT(p, 'Email')),
                bes_xml_value(AddDrive, CONCAT(p, 'ReadTimeout')), bes_xml_value(AddDrive, CONCAT(p, 'ReadRetry')),
                bes_xml_value(AddDrive, CONCAT(p, 'WriteTimeout')), bes_xml_value(AddDrive, CONCAT(p, 'WriteRetry')),
                bes_xml_value(AddDrive, CONCAT(p, 'FreeLimitTeraByte')), bes_xml_value(AddDrive, CONCAT(p, 'FreeLimitPercentage')),
                bes_xml_value(AddDrive, CONCAT(p, 'FreeLimitType')), bes_xml_value(AddDrive, CONCAT(p, 'DeletionMethod')));
        SET id = LAST_INSERT_ID();
        IF IFNULL(nm, '') <> '' THEN
            INSERT INTO DriveRollover (DriveID, SystemID, Name, Unlimited, Retention, NextDrive)
                VALUES (id, SystemID, nm, IFNULL(bes_bit(bes_xml_value(AddDrive, CONCAT(p, 'Unlimited'))), 0),
                    IFNULL(bes_xml_value(AddDrive, CONCAT(p, 'Retention')), 0), IFNULL(bes_xml_value(AddDrive, CONCAT(p, 'NextDrive')), 0));
        END IF;
    END WHILE;
END //

-- Changes the drive @DriveID; a value not handed in stays. With @ChangeHierarchicalInfo the parent
-- drive and the priority are taken as handed in, NULL included.
DROP PROCEDURE IF EXISTS gsp_DriveChange //
CREATE PROCEDURE gsp_DriveChange(IN SystemID SMALLINT, IN DriveID INT, IN ServerID SMALLINT,
    IN Drive VARCHAR(512), IN Path VARCHAR(512), IN Account VARCHAR(256), IN Password VARCHAR(512),
    IN Space INT, IN Attr SMALLINT, IN Status INT, IN ParentDriveID INT, IN Priority INT,
    IN ChangeHierarchicalInfo TINYINT, IN ChangeSubDrive TINYINT, IN Protocol INT,
    IN ServerAddress VARCHAR(512), IN Email VARCHAR(512), IN ReadTimeout INT, IN ReadRetry INT,
    IN WriteTimeout INT, IN WriteRetry INT, IN FreeLimitTeraByte INT, IN FreeLimitPercentage INT,
    IN FreeLimitType INT, IN DeletionMethod INT, IN Name VARCHAR(256), IN Unlimited TINYINT,
    IN Retention INT, IN NextDrive INT, IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Drive v WHERE v.SystemID = SystemID AND v.DriveID = DriveID) THEN
        CALL bes_raise(508, 'No such drive');
    END IF;
    UPDATE Drive v
        SET v.ServerID = IFNULL(ServerID, v.ServerID), v.Drive = IFNULL(Drive, v.Drive), v.Path = IFNULL(Path, v.Path),
            v.Account = IFNULL(Account, v.Account), v.Password = IFNULL(Password, v.Password),
            v.Space = IFNULL(Space, v.Space), v.DriveAttr = IFNULL(Attr, v.DriveAttr),
            v.InvalidRecord = IFNULL(Status, v.InvalidRecord),
            v.ParentDriveID = IF(ChangeHierarchicalInfo = 1, ParentDriveID, IFNULL(ParentDriveID, v.ParentDriveID)),
            v.Priority = IF(ChangeHierarchicalInfo = 1, Priority, IFNULL(Priority, v.Priority)),
            v.Protocol = IFNULL(Protocol, v.Protocol), v.ServerAddress = IFNULL(ServerAddress, v.ServerAddress),
            v.Email = IFNULL(Email, v.Email), v.ReadTimeout = IFNULL(ReadTimeout, v.ReadTimeout),
            v.ReadRetry = IFNULL(ReadRetry, v.ReadRetry), v.WriteTimeout = IFNULL(WriteTimeout, v.WriteTimeout),
            v.WriteRetry = IFNULL(WriteRetry, v.WriteRetry),
            v.FreeLimitTeraByte = IFNULL(FreeLimitTeraByte, v.FreeLimitTeraByte),
            v.FreeLimitPercentage = IFNULL(FreeLimitPercentage, v.FreeLimitPercentage),
            v.FreeLimitType = IFNULL(FreeLimitType, v.FreeLimitType),
            v.DeletionMethod = IFNULL(DeletionMethod, v.DeletionMethod)
        WHERE v.SystemID = SystemID AND v.DriveID = DriveID;
    -- a sub drive follows its parent's state
    IF ChangeSubDrive = 1 AND Status IS NOT NULL THEN
        UPDATE Drive v SET v.InvalidRecord = Status WHERE v.SystemID = SystemID AND v.ParentDriveID = DriveID;
    END IF;
    IF Name IS NOT NULL THEN
        INSERT INTO DriveRollover (DriveID, SystemID, Name, Unlimited, Retention, NextDrive)
            VALUES (DriveID, SystemID, Name, IFNULL(Unlimited, 0), IFNULL(Retention, 0), IFNULL(NextDrive, 0))
            ON DUPLICATE KEY UPDATE Name = VALUES(Name), Unlimited = IFNULL(Unlimited, DriveRollover.Unlimited),
                Retention = IFNULL(Retention, DriveRollover.Retention), NextDrive = IFNULL(NextDrive, DriveRollover.NextDrive);
    END IF;
END //

-- Deletes the drives of the system (no drive is named).
DROP PROCEDURE IF EXISTS gsp_DriveDelete //
CREATE PROCEDURE gsp_DriveDelete(IN SystemID SMALLINT, IN ProcUserID BIGINT)
BEGIN
    DELETE r FROM DriveRollover r WHERE r.SystemID = SystemID;
    DELETE v FROM Drive v WHERE v.SystemID = SystemID;
END //

-- Drives of the system (@SystemID 0: of every system) matching what is handed in; @Attr matches
-- drives having any of its attribute bits; with @CountExec each drive's contents are counted.
DROP PROCEDURE IF EXISTS gsp_DriveSearch //
CREATE PROCEDURE gsp_DriveSearch(IN SystemID SMALLINT, IN DriveID INT, IN ServerID SMALLINT,
    IN Drive VARCHAR(512), IN Path VARCHAR(512), IN Account VARCHAR(256), IN `Collate` SMALLINT,
    IN Attr SMALLINT, IN Status INT, IN ProcUserID BIGINT, IN CountExec TINYINT)
BEGIN
    SELECT v.SystemID, v.ServerID, v.DriveID, v.Drive, v.Path, v.Account, v.Password, v.Space, v.DriveAttr,
           v.InvalidRecord, v.ParentDriveID, v.Priority, v.Protocol, v.ServerAddress, v.Email,
           v.ReadTimeout, v.ReadRetry, v.WriteTimeout, v.WriteRetry, v.FreeLimitTeraByte,
           v.FreeLimitPercentage, v.FreeLimitType, v.DeletionMethod, v.InsertDate,
           IF(CountExec = 1, bes_drive_contents(v.DriveID), 0) AS ContentsCount,
           (r.DriveID IS NOT NULL) AS ExistsRolloverInfo, r.Name, r.Unlimited, r.Retention, r.NextDrive
        FROM Drive v LEFT JOIN DriveRollover r ON r.DriveID = v.DriveID
        WHERE (IFNULL(SystemID, 0) = 0 OR v.SystemID = SystemID) AND (DriveID IS NULL OR v.DriveID = DriveID)
          AND (ServerID IS NULL OR v.ServerID = ServerID)
          AND bes_like(v.Drive, Drive, `Collate`) AND bes_like(v.Path, Path, `Collate`)
          AND bes_like(v.Account, Account, `Collate`)
          AND (Attr IS NULL OR (v.DriveAttr & Attr) <> 0) AND (Status IS NULL OR v.InvalidRecord = Status)
        ORDER BY v.DriveID;
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Passwords kept per kind (PasswordHistorySetting.PasswordType), newest first
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS PasswordHistory;
CREATE TABLE PasswordHistory (
    PasswordID   INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID     SMALLINT NOT NULL,
    PasswordType INT NOT NULL,
    Password     VARCHAR(1024) NOT NULL,
    InsertDate   DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    KEY (SystemID, PasswordType)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

-- Adds @Password to the kind's history and keeps its @PasswordCount newest.
DROP PROCEDURE IF EXISTS gsp_PasswordHistorySettingChange //
CREATE PROCEDURE gsp_PasswordHistorySettingChange(IN SystemID SMALLINT, IN ProcUserID BIGINT,
    IN PasswordType INT, IN PasswordCount INT, IN Password VARCHAR(1024))
BEGIN
    IF Password IS NOT NULL THEN
        INSERT INTO PasswordHistory (SystemID, PasswordType, Password) VALUES (SystemID, PasswordType, Password);
    END IF;
    IF PasswordCount IS NOT NULL THEN
        DELETE h FROM PasswordHistory h
            WHERE h.SystemID = SystemID AND h.PasswordType = PasswordType
              AND h.PasswordID NOT IN (SELECT k.PasswordID FROM (SELECT k2.PasswordID FROM PasswordHistory k2
                  WHERE k2.SystemID = SystemID AND k2.PasswordType = PasswordType
                  ORDER BY k2.PasswordID DESC LIMIT PasswordCount) k);
    END IF;
END //

DROP PROCEDURE IF EXISTS gsp_PasswordHistorySettingSearch //
CREATE PROCEDURE gsp_PasswordHistorySettingSearch(IN SystemID SMALLINT, IN ProcUserID BIGINT,
    IN PasswordType INT, IN Count INT)
BEGIN
    DECLARE n INT DEFAULT IFNULL(Count, 2147483647);
    SELECT h.PasswordID, h.Password, h.InsertDate FROM PasswordHistory h
        WHERE h.SystemID = SystemID AND h.PasswordType = PasswordType
        ORDER BY h.PasswordID DESC LIMIT n;
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Streaming rules: who may watch the live streams of which machines
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS StreamingRule;
CREATE TABLE StreamingRule (
    StreamingRuleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID        SMALLINT NOT NULL,
    Name            VARCHAR(256) NOT NULL,
    Note            VARCHAR(1024) NULL,
    UNIQUE KEY (SystemID, Name)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS StreamingRuleCriteria;
CREATE TABLE StreamingRuleCriteria (
    StreamingRuleID INT NOT NULL,
    No              INT NOT NULL,
    CID             INT NOT NULL,
    TValue          VARCHAR(1024) NULL,
    PRIMARY KEY (StreamingRuleID, No)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS StreamingRuleUser;
CREATE TABLE StreamingRuleUser (
    StreamingRuleID INT NOT NULL,
    UserID          INT NOT NULL,
    PRIMARY KEY (StreamingRuleID, UserID)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS StreamingRuleGroup;
CREATE TABLE StreamingRuleGroup (
    StreamingRuleID INT NOT NULL,
    GroupID         INT NOT NULL,
    PRIMARY KEY (StreamingRuleID, GroupID)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

-- @Param lists the changes (BaseManager.CreateStreamingRulesChangeParam): rows of Type 1 (rule:
-- Name, Note), 2 (criterion: CID, CVal), 3 (user: UID), 4 (group: GID) with CUD 1 add, 2 update,
-- 3 delete. A rule added or updated gets the criteria, users and groups that follow it; a rule
-- added takes a new ID, which its following rows use. A second rule of the same name is refused.
DROP PROCEDURE IF EXISTS gsp_StreamingRulesChange //
CREATE PROCEDURE gsp_StreamingRulesChange(IN SystemID SMALLINT, IN Param LONGTEXT)
BEGIN
    DECLARE n, i, typ, cud, rid, newid, cno INT DEFAULT 0;
    DECLARE p VARCHAR(64);
    DECLARE nm VARCHAR(256);
    DECLARE EXIT HANDLER FOR 1062
        CALL bes_raise(524, 'A streaming rule of this name exists');
    SET n = IFNULL(ExtractValue(Param, 'count(/Root/Args)'), 0);
    WHILE i < n DO
        SET i = i + 1, p = CONCAT('/Root/Args[', i, ']/@');
        SET typ = bes_xml_value(Param, CONCAT(p, 'Type')), cud = bes_xml_value(Param, CONCAT(p, 'CUD')),
            rid = bes_xml_value(Param, CONCAT(p, 'RID')), nm = bes_xml_value(Param, CONCAT(p, 'Name'));
        IF typ = 1 THEN
            IF cud = 3 THEN
                DELETE c FROM StreamingRuleCriteria c WHERE c.StreamingRuleID = rid;
                DELETE u FROM StreamingRuleUser u WHERE u.StreamingRuleID = rid;
                DELETE g FROM StreamingRuleGroup g WHERE g.StreamingRuleID = rid;
                DELETE r FROM StreamingRule r WHERE r.SystemID = SystemID AND r.StreamingRuleID = rid;
            ELSEIF cud = 1 THEN
                INSERT INTO StreamingRule (SystemID, Name, Note)
                    VALUES (SystemID, IFNULL(nm, ''), bes_xml_value(Param, CONCAT(p, 'Note')));
                SET newid = LAST_INSERT_ID(), cno = 0;
            ELSE
                IF NOT EXISTS (SELECT 1 FROM StreamingRule r WHERE r.SystemID = SystemID AND r.StreamingRuleID = rid) THEN
                    CALL bes_raise(523, 'No such streaming rule');
                END IF;
                UPDATE StreamingRule r SET r.Name = IFNULL(nm, r.Name), r.Note = bes_xml_value(Param, CONCAT(p, 'Note'))
                    WHERE r.SystemID = SystemID AND r.StreamingRuleID = rid;
                DELETE c FROM StreamingRuleCriteria c WHERE c.StreamingRuleID = rid;
                DELETE u FROM StreamingRuleUser u WHERE u.StreamingRuleID = rid;
                DELETE g FROM StreamingRuleGroup g WHERE g.StreamingRuleID = rid;
                SET newid = rid, cno = 0;
            END IF;
        ELSEIF typ = 2 THEN
            SET cno = cno + 1;
            INSERT INTO StreamingRuleCriteria (StreamingRuleID, No, CID, TValue)
                VALUES (newid, cno, bes_xml_value(Param, CONCAT(p, 'CID')), bes_xml_value(Param, CONCAT(p, 'CVal')));
        ELSEIF typ = 3 THEN
            INSERT IGNORE INTO StreamingRuleUser (StreamingRuleID, UserID) VALUES (newid, bes_xml_value(Param, CONCAT(p, 'UID')));
        ELSEIF typ = 4 THEN
            INSERT IGNORE INTO StreamingRuleGroup (StreamingRuleID, GroupID) VALUES (newid, bes_xml_value(Param, CONCAT(p, 'GID')));
        END IF;
    END WHILE;
END //

-- One row a rule; its criteria (CID, TValue), users (UID, UName) and groups (GID, GName) as XML.
DROP PROCEDURE IF EXISTS gsp_StreamingRulesSearch //
CREATE PROCEDURE gsp_StreamingRulesSearch(IN SystemID SMALLINT)
BEGIN
    SELECT r.SystemID, r.StreamingRuleID, r.Name, r.Note,
        (SELECT CONCAT('<Root>', GROUP_CONCAT(CONCAT('<Args CID="', c.CID, '" TValue="', bes_xml(c.TValue), '" />')
            ORDER BY c.No SEPARATOR ''), '</Root>') FROM StreamingRuleCriteria c WHERE c.StreamingRuleID = r.StreamingRuleID) AS CriteriaXML,
        (SELECT CONCAT('<Root>', GROUP_CONCAT(CONCAT('<Args UID="', u.UserID, '" UName="', bes_xml((SELECT n.UserName FROM UserInfo n WHERE n.UserID = u.UserID)), '" />')
            ORDER BY u.UserID SEPARATOR ''), '</Root>') FROM StreamingRuleUser u WHERE u.StreamingRuleID = r.StreamingRuleID) AS UsersXML,
        (SELECT CONCAT('<Root>', GROUP_CONCAT(CONCAT('<Args GID="', g.GroupID, '" GName="', bes_xml((SELECT n.GroupName FROM GroupInfo n WHERE n.GroupID = g.GroupID)), '" />')
            ORDER BY g.GroupID SEPARATOR ''), '</Root>') FROM StreamingRuleGroup g WHERE g.StreamingRuleID = r.StreamingRuleID) AS GroupsXML
        FROM StreamingRule r WHERE r.SystemID = SystemID ORDER BY r.StreamingRuleID;
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Machines (MachineType: FE, VPU, BWC, ...), their groups and their state
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS MachineGroup;
CREATE TABLE MachineGroup (
    InstGroupID              INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID                 SMALLINT NOT NULL,
    GroupName                VARCHAR(256) NOT NULL,
    Note                     VARCHAR(1024) NULL,
    OffloadClassifiedValue   INT NULL,
    OffloadUnclassifiedValue INT NULL,
    InsertDate               DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    UNIQUE KEY (SystemID, GroupName)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS Machine;
CREATE TABLE Machine (
    HardwareID          INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID            SMALLINT NOT NULL,
    HardType            INT NOT NULL,
    HardwareName        VARCHAR(256) NULL,
    Confirmation        TINYINT(1) NOT NULL DEFAULT 0,
    HardVersion         VARCHAR(128) NULL,
    ValidInstall        TINYINT(1) NULL,
    MACaddress          VARCHAR(64) NULL,
    MACaddress2         VARCHAR(64) NULL,
    IPaddress           VARCHAR(64) NULL,
    LastApplying        DATETIME(3) NULL,
    Officer1            VARCHAR(256) NULL,
    Officer2            VARCHAR(256) NULL,
    Field1              VARCHAR(256) NULL,
    Field2              VARCHAR(256) NULL,
    Field3              VARCHAR(256) NULL,
    Field4              VARCHAR(256) NULL,
    Field5              VARCHAR(256) NULL,
    RecVersion          VARCHAR(128) NULL,
    MicVersion          VARCHAR(128) NULL,
    BiosCreateDate      VARCHAR(128) NULL,
    CPVersion           VARCHAR(128) NULL,
    SDCtrlVersion       VARCHAR(128) NULL,
    SerialNumber        VARCHAR(128) NULL,
    Model               VARCHAR(128) NULL,
    LastUpload          DATETIME(3) NULL,
    InstGroupID         INT NULL,
    RemoteLog           TINYINT(1) NULL,
    HardUID             VARCHAR(256) NULL,
    ValidTime           INT NULL,
    ProcessFlag         INT NULL,
    ProcessFlagVTime    INT NULL,
    HardwareComment     VARCHAR(1024) NULL,
    VpuField5           VARCHAR(256) NULL,
    Camera0Port INT NULL, Camera0CameraModel VARCHAR(128) NULL, Camera0Fw1Version VARCHAR(128) NULL,
    Camera0Fw2Version VARCHAR(128) NULL, Camera0Fw1Filename VARCHAR(256) NULL, Camera0Fw2Filename VARCHAR(256) NULL,
    Camera1Port INT NULL, Camera1CameraModel VARCHAR(128) NULL, Camera1Fw1Version VARCHAR(128) NULL,
    Camera1Fw2Version VARCHAR(128) NULL, Camera1Fw1Filename VARCHAR(256) NULL, Camera1Fw2Filename VARCHAR(256) NULL,
    Camera2Port INT NULL, Camera2CameraModel VARCHAR(128) NULL, Camera2Fw1Version VARCHAR(128) NULL,
    Camera2Fw2Version VARCHAR(128) NULL, Camera2Fw1Filename VARCHAR(256) NULL, Camera2Fw2Filename VARCHAR(256) NULL,
    Camera3Port INT NULL, Camera3CameraModel VARCHAR(128) NULL, Camera3Fw1Version VARCHAR(128) NULL,
    Camera3Fw2Version VARCHAR(128) NULL, Camera3Fw1Filename VARCHAR(256) NULL, Camera3Fw2Filename VARCHAR(256) NULL,
    Camera4Port INT NULL, Camera4CameraModel VARCHAR(128) NULL, Camera4Fw1Version VARCHAR(128) NULL,
    Camera4Fw2Version VARCHAR(128) NULL, Camera4Fw1Filename VARCHAR(256) NULL, Camera4Fw2Filename VARCHAR(256) NULL,
    BwcCameraID         VARCHAR(128) NULL,
    CameraID            VARCHAR(128) NULL,
    -- the state a machine last reported (HardwareStatus); none while UploadingStatus is NULL
    Charge              INT NULL,
    FreeSpace           BIGINT NULL,
    Remain              INT NULL,
    TimeAdjustment      VARCHAR(128) NULL,
    TotalCapacity       BIGINT NULL,
    UploadingStatus     INT NULL,
    SdFormat_flag       INT NULL,
    SdFormat_Result     VARCHAR(256) NULL,
    SdFormat_Count      INT NULL,
    SdFormat_Date_BES   DATETIME(3) NULL,
    SdFormat_Date_BWC   DATETIME(3) NULL,
    SdFormat_Ver        VARCHAR(128) NULL,
    ApplyStatus         INT NULL,
    SSDStatus1          INT NULL,
    SSDStatus2          INT NULL,
    InsertDate          DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    KEY (SystemID, HardType),
    KEY (InstGroupID)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

-- Stores the state of @HardwareStatus (ConvertDataClassXml.ConvertHardwareStatus) on a machine.
DROP PROCEDURE IF EXISTS bes_machine_status //
CREATE PROCEDURE bes_machine_status(IN HardwareID INT, IN HardwareStatus LONGTEXT)
BEGIN
    DECLARE sd TINYINT;
    IF HardwareStatus IS NOT NULL THEN
        SET sd = (bes_xml_value(HardwareStatus, '/Root/Args/ExistSDFormatInfo') = '1');
        UPDATE Machine m SET
            m.Charge = bes_xml_value(HardwareStatus, '/Root/Args/Charge'),
            m.FreeSpace = bes_xml_value(HardwareStatus, '/Root/Args/FreeSpace'),
            m.Remain = bes_xml_value(HardwareStatus, '/Root/Args/Remain'),
            m.TimeAdjustment = bes_xml_value(HardwareStatus, '/Root/Args/TimeAdjustment'),
            m.TotalCapacity = bes_xml_value(HardwareStatus, '/Root/Args/TotalCapacity'),
            m.UploadingStatus = IFNULL(bes_xml_value(HardwareStatus, '/Root/Args/UploadingStatus'), 0),
            m.SdFormat_flag = IF(sd, bes_xml_value(HardwareStatus, '/Root/Args/SdFormatflag'), m.SdFormat_flag),
            m.SdFormat_Result = IF(sd, bes_xml_value(HardwareStatus, '/Root/Args/SdFormatResult'), m.SdFormat_Result),
            m.SdFormat_Count = IF(sd, bes_xml_value(HardwareStatus, '/Root/Args/SdFormatCount'), m.SdFormat_Count),
            m.SdFormat_Date_BES = IF(sd, bes_date(bes_xml_value(HardwareStatus, '/Root/Args/SdFormatDateBES')), m.SdFormat_Date_BES),
            m.SdFormat_Date_BWC = IF(sd, bes_date(bes_xml_value(HardwareStatus, '/Root/Args/SdFormatDateBWC')), m.SdFormat_Date_BWC),
            m.SdFormat_Ver = IF(sd, bes_xml_value(HardwareStatus, '/Root/Args/SdFormatVer'), m.SdFormat_Ver),
            m.ApplyStatus = IFNULL(bes_xml_value(HardwareStatus, '/Root/Args/SSDApplyStatus'), m.ApplyStatus),
            m.SSDStatus1 = IFNULL(bes_xml_value(HardwareStatus, '/Root/Args/SSDStatus1'), m.SSDStatus1),
            m.SSDStatus2 = IFNULL(bes_xml_value(HardwareStatus, '/Root/Args/SSDStatus2'), m.SSDStatus2)
            WHERE m.HardwareID = HardwareID;
    END IF;
END //

DROP PROCEDURE IF EXISTS gsp_MachineAdd //
CREATE PROCEDURE gsp_MachineAdd(IN SystemID SMALLINT, IN HardType INT, IN HardwareName VARCHAR(256),
    IN Confirm TINYINT, IN Version VARCHAR(128), IN ValidInstall TINYINT, IN MACaddress VARCHAR(64),
    IN MACaddress2 VARCHAR(64), IN IPaddress VARCHAR(64), IN LastApplying DATETIME(3),
    IN Officer1 VARCHAR(256), IN Officer2 VARCHAR(256), IN Field1 VARCHAR(256), IN Field2 VARCHAR(256),
    IN Field3 VARCHAR(256), IN Field4 VARCHAR(256), IN Field5 VARCHAR(256), IN RecVersion VARCHAR(128),
    IN MicVersion VARCHAR(128), IN BiosCreateDate VARCHAR(128), IN CPVersion VARCHAR(128),
    IN SDCtrlVersion VARCHAR(128), IN SerialNumber VARCHAR(128), IN Model VARCHAR(128),
    IN LastUpload DATETIME(3), IN InstGroupID INT, IN RemoteLog TINYINT, IN HardUID VARCHAR(256),
    IN ValidTime INT, IN ProcessVTime INT, IN HardwareComment VARCHAR(1024), IN ProcessFlag INT,
    IN VpuField5 VARCHAR(256),
    IN Camera0Port INT, IN Camera0CameraModel VARCHAR(128), IN Camera0Fw1Version VARCHAR(128),
    IN Camera0Fw2Version VARCHAR(128), IN Camera0Fw1Filename VARCHAR(256), IN Camera0Fw2Filename VARCHAR(256),
    IN Camera1Port INT, IN Camera1CameraModel VARCHAR(128), IN Camera1Fw1Version VARCHAR(128),
    IN Camera1Fw2Version VARCHAR(128), IN Camera1Fw1Filename VARCHAR(256), IN Camera1Fw2Filename VARCHAR(256),
    IN Camera2Port INT, IN Camera2CameraModel VARCHAR(128), IN Camera2Fw1Version VARCHAR(128),
    IN Camera2Fw2Version VARCHAR(128), IN Camera2Fw1Filename VARCHAR(256), IN Camera2Fw2Filename VARCHAR(256),
    IN Camera3Port INT, IN Camera3CameraModel VARCHAR(128), IN Camera3Fw1Version VARCHAR(128),
    IN Camera3Fw2Version VARCHAR(128), IN Camera3Fw1Filename VARCHAR(256), IN Camera3Fw2Filename VARCHAR(256),
    IN Camera4Port INT, IN Camera4CameraModel VARCHAR(128), IN Camera4Fw1Version VARCHAR(128),
    IN Camera4Fw2Version VARCHAR(128), IN Camera4Fw1Filename VARCHAR(256), IN Camera4Fw2Filename VARCHAR(256),
    IN BwcCameraID VARCHAR(128), IN CameraID VARCHAR(128), IN HardwareStatus LONGTEXT,
    IN ProcUserID BIGINT, OUT HardwareID INT)
BEGIN
    IF InstGroupID IS NOT NULL AND NOT EXISTS (SELECT 1 FROM MachineGroup g WHERE g.InstGroupID = InstGroupID) THEN
        CALL bes_raise(701, 'No such machine group');
    END IF;
    INSERT INTO Machine (SystemID, HardType, HardwareName, Confirmation, HardVersion, ValidInstall, MACaddress,
            MACaddress2, IPaddress, LastApplying, Officer1, Officer2, Field1, Field2, Field3, Field4, Field5,
            RecVersion, MicVersion, BiosCreateDate, CPVersion, SDCtrlVersion, SerialNumber, Model, LastUpload,
            InstGroupID, RemoteLog, HardUID, ValidTime, ProcessFlag, ProcessFlagVTime, HardwareComment, VpuField5,
            Camera0Port, Camera0CameraModel, Camera0Fw1Version, Camera0Fw2Version, Camera0Fw1Filename, Camera0Fw2Filename,
            Camera1Port, Camera1CameraModel, Camera1Fw1Version, Camera1Fw2Version, Camera1Fw1Filename, Camera1Fw2Filename,
            Camera2Port, Camera2CameraModel, Camera2Fw1Version, Camera2Fw2Version, Camera2Fw1Filename, Camera2Fw2Filename,
            Camera3Port, Camera3CameraModel, Camera3Fw1Version, Camera3Fw2Version, Camera3Fw1Filename, Camera3Fw2Filename,
            Camera4Port, Camera4CameraModel, Camera4Fw1Version, Camera4Fw2Version, Camera4Fw1Filename, Camera4Fw2Filename,
            BwcCameraID, CameraID)
        VALUES (SystemID, HardType, HardwareName, IFNULL(Confirm, 0), Version, ValidInstall, MACaddress,
            MACaddress2, IPaddress, LastApplying, Officer1, Officer2, Field1, Field2, Field3, Field4, Field5,
            RecVersion, MicVersion, BiosCreateDate, CPVersion, SDCtrlVersion, SerialNumber, Model, LastUpload,
            InstGroupID, RemoteLog, HardUID, ValidTime, ProcessFlag, ProcessVTime, HardwareComment, VpuField5,
            Camera0Port, Camera0CameraModel, Camera0Fw1Version, Camera0Fw2Version, Camera0Fw1Filename, Camera0Fw2Filename,
            Camera1Port, Camera1CameraModel, Camera1Fw1Version, Camera1Fw2Version, Camera1Fw1Filename, Camera1Fw2Filename,
            Camera2Port, Camera2CameraModel, Camera2Fw1Version, Camera2Fw2Version, Camera2Fw1Filename, Camera2Fw2Filename,
            Camera3Port, Camera3CameraModel, Camera3Fw1Version, Camera3Fw2Version, Camera3Fw1Filename, Camera3Fw2Filename,
            Camera4Port, Camera4CameraModel, Camera4Fw1Version, Camera4Fw2Version, Camera4Fw1Filename, Camera4Fw2Filename,
            BwcCameraID, CameraID);
    SET HardwareID = LAST_INSERT_ID();
    CALL bes_machine_status(HardwareID, HardwareStatus);
END //

-- Changes the machine @HaradwareID (so spelled by the code), or each machine of @HardwareIdList
-- (<Args Id/>); a value not handed in stays. The process flags of @AddProcessFlag are set and those
-- of @DelProcessFlag cleared; with @AutoDelete a machine left with no flag is deleted with its installs.
DROP PROCEDURE IF EXISTS gsp_MachineChange //
CREATE PROCEDURE gsp_MachineChange(IN SystemID SMALLINT, IN HaradwareID INT, IN HardwareIdList LONGTEXT,
    IN AutoDelete TINYINT, IN NoPermCheck TINYINT, IN ValidInstall TINYINT, IN Hardwarename VARCHAR(256),
    IN Version VARCHAR(128), IN Confirm TINYINT, IN MACaddress VARCHAR(64), IN MACaddress2 VARCHAR(64),
    IN IPaddress VARCHAR(64), IN LastApplying DATETIME(3), IN Officer1 VARCHAR(256), IN Officer2 VARCHAR(256),
    IN Field1 VARCHAR(256), IN Field2 VARCHAR(256), IN Field3 VARCHAR(256), IN Field4 VARCHAR(256),
    IN Field5 VARCHAR(256), IN RecVersion VARCHAR(128), IN MicVersion VARCHAR(128),
    IN BiosCreateDate VARCHAR(128), IN CPVersion VARCHAR(128), IN SDCtrlVersion VARCHAR(128),
    IN SerialNumber VARCHAR(128), IN Model VARCHAR(128), IN LastUpload DATETIME(3), IN InstGroupID INT,
    IN RemoteLog TINYINT, IN HardUID VARCHAR(256), IN ValidTime INT, IN AddProcessFlag INT,
    IN DelProcessFlag INT, IN ProcessVTime INT, IN HardwareComment VARCHAR(1024), IN VpuField5 VARCHAR(256),
    IN Camera0Port INT, IN Camera0CameraModel VARCHAR(128), IN Camera0Fw1Version VARCHAR(128),
    IN Camera0Fw2Version VARCHAR(128), IN Camera0Fw1Filename VARCHAR(256), IN Camera0Fw2Filename VARCHAR(256),
    IN Camera1Port INT, IN Camera1CameraModel VARCHAR(128), IN Camera1Fw1Version VARCHAR(128),
    IN Camera1Fw2Version VARCHAR(128), IN Camera1Fw1Filename VARCHAR(256), IN Camera1Fw2Filename VARCHAR(256),
    IN Camera2Port INT, IN Camera2CameraModel VARCHAR(128), IN Camera2Fw1Version VARCHAR(128),
    IN Camera2Fw2Version VARCHAR(128), IN Camera2Fw1Filename VARCHAR(256), IN Camera2Fw2Filename VARCHAR(256),
    IN Camera3Port INT, IN Camera3CameraModel VARCHAR(128), IN Camera3Fw1Version VARCHAR(128),
    IN Camera3Fw2Version VARCHAR(128), IN Camera3Fw1Filename VARCHAR(256), IN Camera3Fw2Filename VARCHAR(256),
    IN Camera4Port INT, IN Camera4CameraModel VARCHAR(128), IN Camera4Fw1Version VARCHAR(128),
    IN Camera4Fw2Version VARCHAR(128), IN Camera4Fw1Filename VARCHAR(256), IN Camera4Fw2Filename VARCHAR(256),
    IN BwcCameraID VARCHAR(128), IN CameraID VARCHAR(128), IN HardwareStatus LONGTEXT, IN ProcUserID BIGINT)
BEGIN
    DECLARE n, i, id INT DEFAULT 0;
    SET n = IFNULL(ExtractValue(HardwareIdList, 'count(/Root/Args)'), 0);
    IF n = 0 AND NOT EXISTS (SELECT 1 FROM Machine m WHERE m.SystemID = SystemID AND m.HardwareID = HaradwareID) THEN
        CALL bes_raise(701, 'No such machine');
    END IF;
    WHILE i <= n DO
        SET id = IF(n = 0, HaradwareID, bes_xml_value(HardwareIdList, CONCAT('/Root/Args[', GREATEST(i, 1), ']/@Id')));
        UPDATE Machine m SET
            m.ValidInstall = IFNULL(ValidInstall, m.ValidInstall), m.HardwareName = IFNULL(Hardwarename, m.HardwareName),
            m.HardVersion = IFNULL(Version, m.HardVersion), m.Confirmation = IFNULL(Confirm, m.Confirmation),
            m.MACaddress = IFNULL(MACaddress, m.MACaddress), m.MACaddress2 = IFNULL(MACaddress2, m.MACaddress2),
            m.IPaddress = IFNULL(IPaddress, m.IPaddress), m.LastApplying = IFNULL(LastApplying, m.LastApplying),
            m.Officer1 = IFNULL(Officer1, m.Officer1), m.Officer2 = IFNULL(Officer2, m.Officer2),
            m.Field1 = IFNULL(Field1, m.Field1), m.Field2 = IFNULL(Field2, m.Field2), m.Field3 = IFNULL(Field3, m.Field3),
            m.Field4 = IFNULL(Field4, m.Field4), m.Field5 = IFNULL(Field5, m.Field5),
            m.RecVersion = IFNULL(RecVersion, m.RecVersion), m.MicVersion = IFNULL(MicVersion, m.MicVersion),
            m.BiosCreateDate = IFNULL(BiosCreateDate, m.BiosCreateDate), m.CPVersion = IFNULL(CPVersion, m.CPVersion),
            m.SDCtrlVersion = IFNULL(SDCtrlVersion, m.SDCtrlVersion), m.SerialNumber = IFNULL(SerialNumber, m.SerialNumber),
            m.Model = IFNULL(Model, m.Model), m.LastUpload = IFNULL(LastUpload, m.LastUpload),
            m.InstGroupID = IFNULL(InstGroupID, m.InstGroupID), m.RemoteLog = IFNULL(RemoteLog, m.RemoteLog),
            m.HardUID = IFNULL(HardUID, m.HardUID), m.ValidTime = IFNULL(ValidTime, m.ValidTime),
            m.ProcessFlag = IF(AddProcessFlag IS NULL AND DelProcessFlag IS NULL, m.ProcessFlag,
                (IFNULL(m.ProcessFlag, 0) | IFNULL(AddProcessFlag, 0)) & ~IFNULL(DelProcessFlag, 0)),
            m.ProcessFlagVTime = IFNULL(ProcessVTime, m.ProcessFlagVTime),
            m.HardwareComment = IFNULL(HardwareComment, m.HardwareComment), m.VpuField5 = IFNULL(VpuField5, m.VpuField5),
            m.Camera0Port = IFNULL(Camera0Port, m.Camera0Port), m.Camera0CameraModel = IFNULL(Camera0CameraModel, m.Camera0CameraModel),
            m.Camera0Fw1Version = IFNULL(Camera0Fw1Version, m.Camera0Fw1Version), m.Camera0Fw2Version = IFNULL(Camera0Fw2Version, m.Camera0Fw2Version),
            m.Camera0Fw1Filename = IFNULL(Camera0Fw1Filename, m.Camera0Fw1Filename), m.Camera0Fw2Filename = IFNULL(Camera0Fw2Filename, m.Camera0Fw2Filename),
            m.Camera1Port = IFNULL(Camera1Port, m.Camera1Port), m.Camera1CameraModel = IFNULL(Camera1CameraModel, m.Camera1CameraModel),
            m.Camera1Fw1Version = IFNULL(Camera1Fw1Version, m.Camera1Fw1Version), m.Camera1Fw2Version = IFNULL(Camera1Fw2Version, m.Camera1Fw2Version),
            m.Camera1Fw1Filename = IFNULL(Camera1Fw1Filename, m.Camera1Fw1Filename), m.Camera1Fw2Filename = IFNULL(Camera1Fw2Filename, m.Camera1Fw2Filename),
            m.Camera2Port = IFNULL(Camera2Port, m.Camera2Port), m.Camera2CameraModel = IFNULL(Camera2CameraModel, m.Camera2CameraModel),
            m.Camera2Fw1Version = IFNULL(Camera2Fw1Version, m.Camera2Fw1Version), m.Camera2Fw2Version = IFNULL(Camera2Fw2Version, m.Camera2Fw2Version),
            m.Camera2Fw1Filename = IFNULL(Camera2Fw1Filename, m.Camera2Fw1Filename), m.Camera2Fw2Filename = IFNULL(Camera2Fw2Filename, m.Camera2Fw2Filename),
            m.Camera3Port = IFNULL(Camera3Port, m.Camera3Port), m.Camera3CameraModel = IFNULL(Camera3CameraModel, m.Camera3CameraModel),
            m.Camera3Fw1Version = IFNULL(Camera3Fw1Version, m.Camera3Fw1Version), m.Camera3Fw2Version = IFNULL(Camera3Fw2Version, m.Camera3Fw2Version),
            m.Camera3Fw1Filename = IFNULL(Camera3Fw1Filename, m.Camera3Fw1Filename), m.Camera3Fw2Filename = IFNULL(Camera3Fw2Filename, m.Camera3Fw2Filename),
            m.Camera4Port = IFNULL(Camera4Port, m.Camera4Port), m.Camera4CameraModel = IFNULL(Camera4CameraModel, m.Camera4CameraModel),
            m.Camera4Fw1Version = IFNULL(Camera4Fw1Version, m.Camera4Fw1Version), m.Camera4Fw2Version = IFNULL(Camera4Fw2Version, m.Camera4Fw2Version),
            m.Camera4Fw1Filename = IFNULL(Camera4Fw1Filename, m.Camera4Fw1Filename), m.Camera4Fw2Filename = IFNULL(Camera4Fw2Filename, m.Camera4Fw2Filename),
            m.BwcCameraID = IFNULL(BwcCameraID, m.BwcCameraID), m.CameraID = IFNULL(CameraID, m.CameraID)
            WHERE m.SystemID = SystemID AND m.HardwareID = id;
        CALL bes_machine_status(id, HardwareStatus);
        IF AutoDelete = 1 AND EXISTS (SELECT 1 FROM Machine m WHERE m.HardwareID = id AND IFNULL(m.ProcessFlag, 0) = 0) THEN
            DELETE s FROM Install s WHERE s.HardwareID = id;
            DELETE m FROM Machine m WHERE m.HardwareID = id;
        END IF;
        SET i = i + 1;
    END WHILE;
END //

DROP PROCEDURE IF EXISTS gsp_MachineDel //
CREATE PROCEDURE gsp_MachineDel(IN SystemID SMALLINT, IN HardwareID INT, IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Machine m WHERE m.SystemID = SystemID AND m.HardwareID = HardwareID) THEN
        CALL bes_raise(701, 'No such machine');
    END IF;
    DELETE s FROM Install s WHERE s.HardwareID = HardwareID;
    DELETE m FROM Machine m WHERE m.SystemID = SystemID AND m.HardwareID = HardwareID;
END //

-- Machines matching every value handed in (texts exactly, case-sensitive with @Collate 0); with
-- @InstallSoftID only machines having that software, whose install comes with the row
-- (SoftID, SoftVersion, ...). @BecUserID, @boStreamingRuleSearch and @oldSameSerial are taken and
-- not used: nothing in the code sets them.
DROP PROCEDURE IF EXISTS gsp_MachineSearch //
CREATE PROCEDURE gsp_MachineSearch(IN SystemID SMALLINT, IN HardwareID INT, IN HardType INT,
    IN Version VARCHAR(128), IN Confirm TINYINT, IN ValidInstall TINYINT, IN HardwareName VARCHAR(256),
    IN MACaddress VARCHAR(64), IN MACaddress2 VARCHAR(64), IN IPaddress VARCHAR(64), IN LastApplying DATETIME(3),
    IN Officer1 VARCHAR(256), IN Officer2 VARCHAR(256), IN Field1 VARCHAR(256), IN Field2 VARCHAR(256),
    IN Field3 VARCHAR(256), IN Field4 VARCHAR(256), IN Field5 VARCHAR(256), IN RecVersion VARCHAR(128),
    IN MicVersion VARCHAR(128), IN BiosCreateDate VARCHAR(128), IN CPVersion VARCHAR(128),
    IN SDCtrlVersion VARCHAR(128), IN SerialNumber VARCHAR(128), IN Model VARCHAR(128), IN InstGroupID INT,
    IN RemoteLog TINYINT, IN HardUID VARCHAR(256), IN `Collate` SMALLINT, IN ValidTime TINYINT,
    IN ProcessFlag INT, IN ProcessVTime TINYINT, IN HardwareComment VARCHAR(1024), IN InstallSoftID INT,
    IN CameraID VARCHAR(128), IN ProcUserID BIGINT, IN BecUserID INT, IN boStreamingRuleSearch TINYINT,
    IN oldSameSerial TINYINT)
BEGIN
    SELECT m.*, s.SoftID, s.Version AS SoftVersion, s.NewVersion AS SoftNewVersion,
           s.ValidInstall AS SoftValidInstall, s.LastApplying AS SoftLastApplying, s.UpdateStatus,
           s.InstallDate, s.InstallComment
        FROM Machine m LEFT JOIN Install s ON s.HardwareID = m.HardwareID AND s.SoftID = InstallSoftID
        WHERE m.SystemID = SystemID AND (HardwareID IS NULL OR m.HardwareID = HardwareID)
          AND (HardType IS NULL OR m.HardType = HardType) AND (InstallSoftID IS NULL OR s.SoftID IS NOT NULL)
          AND (Confirm IS NULL OR m.Confirmation = Confirm) AND (ValidInstall IS NULL OR m.ValidInstall = ValidInstall)
          AND (InstGroupID IS NULL OR m.InstGroupID = InstGroupID) AND (RemoteLog IS NULL OR m.RemoteLog = RemoteLog)
          AND (LastApplying IS NULL OR m.LastApplying >= LastApplying)
          AND (ProcessFlag IS NULL OR (IFNULL(m.ProcessFlag, 0) & ProcessFlag) <> 0)
          AND (ValidTime IS NULL OR ValidTime = 0 OR m.ValidTime IS NOT NULL)
          AND (ProcessVTime IS NULL OR ProcessVTime = 0 OR m.ProcessFlagVTime IS NOT NULL)
          AND bes_like(m.HardVersion, Version, `Collate`) AND bes_like(m.HardwareName, HardwareName, `Collate`)
          AND bes_like(m.MACaddress, MACaddress, `Collate`) AND bes_like(m.MACaddress2, MACaddress2, `Collate`)
          AND bes_like(m.IPaddress, IPaddress, `Collate`) AND bes_like(m.Officer1, Officer1, `Collate`)
          AND bes_like(m.Officer2, Officer2, `Collate`) AND bes_like(m.Field1, Field1, `Collate`)
          AND bes_like(m.Field2, Field2, `Collate`) AND bes_like(m.Field3, Field3, `Collate`)
          AND bes_like(m.Field4, Field4, `Collate`) AND bes_like(m.Field5, Field5, `Collate`)
          AND bes_like(m.RecVersion, RecVersion, `Collate`) AND bes_like(m.MicVersion, MicVersion, `Collate`)
          AND bes_like(m.BiosCreateDate, BiosCreateDate, `Collate`) AND bes_like(m.CPVersion, CPVersion, `Collate`)
          AND bes_like(m.SDCtrlVersion, SDCtrlVersion, `Collate`) AND bes_like(m.SerialNumber, SerialNumber, `Collate`)
          AND bes_like(m.Model, Model, `Collate`) AND bes_like(m.HardUID, HardUID, `Collate`)
          AND bes_like(m.HardwareComment, HardwareComment, `Collate`) AND bes_like(m.CameraID, CameraID, `Collate`)
        ORDER BY m.HardwareID;
END //

-- The machines of @Param (MachineManager.MachineUpdateParam: one <Args/> a machine, its fields as
-- attributes, with the software it runs, SoftId and SoftVer): a machine of the same type and MAC
-- address (else serial number) is changed, another is added; its install of SoftId is written.
DROP PROCEDURE IF EXISTS gsp_MachineListUpdate //
CREATE PROCEDURE gsp_MachineListUpdate(IN SystemID SMALLINT, IN ProcUserID BIGINT, IN Param LONGTEXT)
BEGIN
    DECLARE n, i, id, typ, soft INT DEFAULT 0;
    DECLARE p VARCHAR(64);
    DECLARE mac, ser, ver VARCHAR(128);
    DECLARE last DATETIME(3);
    SET n = IFNULL(ExtractValue(Param, 'count(/Root/Args)'), 0);
    WHILE i < n DO
        SET i = i + 1, p = CONCAT('/Root/Args[', i, ']/@');
        SET typ = bes_xml_value(Param, CONCAT(p, 'HardType')), mac = bes_xml_value(Param, CONCAT(p, 'MACaddress')),
            ser = bes_xml_value(Param, CONCAT(p, 'SerialNumber')), soft = bes_xml_value(Param, CONCAT(p, 'SoftId')),
            ver = bes_xml_value(Param, CONCAT(p, 'SoftVer')), last = bes_date(bes_xml_value(Param, CONCAT(p, 'LastApplying'))),
            id = NULL;
        SELECT MIN(m.HardwareID) INTO id FROM Machine m WHERE m.SystemID = SystemID AND m.HardType = typ
            AND ((mac IS NOT NULL AND m.MACaddress = mac) OR (mac IS NULL AND ser IS NOT NULL AND m.SerialNumber = ser));
        IF id IS NULL THEN
            INSERT INTO Machine (SystemID, HardType, Confirmation) VALUES (SystemID, typ, 0);
            SET id = LAST_INSERT_ID();
        END IF;
        UPDATE Machine m SET
            m.HardwareName = IFNULL(bes_xml_value(Param, CONCAT(p, 'HardwareName')), m.HardwareName),
            m.Confirmation = IFNULL(bes_bit(bes_xml_value(Param, CONCAT(p, 'Confirm'))), m.Confirmation),
            m.HardVersion = IFNULL(bes_xml_value(Param, CONCAT(p, 'Version')), m.HardVersion),
            m.ValidInstall = IFNULL(bes_bit(bes_xml_value(Param, CONCAT(p, 'ValidInstall'))), m.ValidInstall),
            m.MACaddress = IFNULL(mac, m.MACaddress),
            m.MACaddress2 = IFNULL(bes_xml_value(Param, CONCAT(p, 'MACaddress2')), m.MACaddress2),
            m.IPaddress = IFNULL(bes_xml_value(Param, CONCAT(p, 'IPaddress')), m.IPaddress),
            m.LastApplying = IFNULL(last, m.LastApplying), m.LastUpload = IFNULL(last, m.LastUpload),
            m.SerialNumber = IFNULL(ser, m.SerialNumber), m.Model = IFNULL(bes_xml_value(Param, CONCAT(p, 'Model')), m.Model),
            m.HardUID = IFNULL(bes_xml_value(Param, CONCAT(p, 'HardUID')), m.HardUID),
            m.HardwareComment = IFNULL(bes_xml_value(Param, CONCAT(p, 'HardwareComment')), m.HardwareComment),
            m.InstGroupID = IFNULL(bes_xml_value(Param, CONCAT(p, 'InstGroupID')), m.InstGroupID)
            WHERE m.HardwareID = id;
        IF soft IS NOT NULL AND soft <> 0 THEN
            INSERT INTO Install (SystemID, HardwareID, SoftID, Version, LastApplying)
                VALUES (SystemID, id, soft, ver, last)
                ON DUPLICATE KEY UPDATE Version = VALUES(Version), LastApplying = IFNULL(VALUES(LastApplying), Install.LastApplying);
        END IF;
    END WHILE;
END //

-- Machines of the type at the address: the flags of @ProcessFlag are set, those of
-- @BeforeProcessFlag cleared.
DROP PROCEDURE IF EXISTS gsp_MachineListUpdateProcessFlag //
CREATE PROCEDURE gsp_MachineListUpdateProcessFlag(IN SystemID SMALLINT, IN ProcUserID BIGINT, IN HardType INT,
    IN IPaddress VARCHAR(64), IN ProcessFlag INT, IN BeforeProcessFlag INT)
BEGIN
    UPDATE Machine m
        SET m.ProcessFlag = (IFNULL(m.ProcessFlag, 0) & ~IFNULL(BeforeProcessFlag, 0)) | IFNULL(ProcessFlag, 0)
        WHERE m.SystemID = SystemID AND m.HardType = HardType AND m.IPaddress = IPaddress;
END //

DROP PROCEDURE IF EXISTS gsp_MachineGroupAdd //
CREATE PROCEDURE gsp_MachineGroupAdd(IN SystemID SMALLINT, IN GroupName VARCHAR(256), IN Note VARCHAR(1024),
    IN ProcUserID BIGINT, OUT InstGroupID INT)
BEGIN
    INSERT INTO MachineGroup (SystemID, GroupName, Note) VALUES (SystemID, GroupName, Note);
    SET InstGroupID = LAST_INSERT_ID();
END //

DROP PROCEDURE IF EXISTS gsp_MachineGroupChange //
CREATE PROCEDURE gsp_MachineGroupChange(IN SystemID SMALLINT, IN InstGroupID INT, IN GroupName VARCHAR(256),
    IN Note VARCHAR(1024), IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM MachineGroup g WHERE g.SystemID = SystemID AND g.InstGroupID = InstGroupID) THEN
        CALL bes_raise(701, 'No such machine group');
    END IF;
    UPDATE MachineGroup g SET g.GroupName = IFNULL(GroupName, g.GroupName), g.Note = IFNULL(Note, g.Note)
        WHERE g.SystemID = SystemID AND g.InstGroupID = InstGroupID;
END //

-- Deletes the group; its machines are left in no group.
DROP PROCEDURE IF EXISTS gsp_MachineGroupDel //
CREATE PROCEDURE gsp_MachineGroupDel(IN SystemID SMALLINT, IN GroupID INT, IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM MachineGroup g WHERE g.SystemID = SystemID AND g.InstGroupID = GroupID) THEN
        CALL bes_raise(701, 'No such machine group');
    END IF;
    UPDATE Machine m SET m.InstGroupID = NULL WHERE m.InstGroupID = GroupID;
    DELETE g FROM MachineGroup g WHERE g.SystemID = SystemID AND g.InstGroupID = GroupID;
END //

DROP PROCEDURE IF EXISTS gsp_MachineGroupSearch //
CREATE PROCEDURE gsp_MachineGroupSearch(IN SystemID SMALLINT, IN GroupID INT, IN Name VARCHAR(256),
    IN Note VARCHAR(1024), IN `Collate` SMALLINT, IN ProcUserID BIGINT)
BEGIN
    SELECT g.SystemID, g.InstGroupID, g.GroupName, g.Note, g.InsertDate FROM MachineGroup g
        WHERE g.SystemID = SystemID AND (GroupID IS NULL OR g.InstGroupID = GroupID)
          AND bes_like(g.GroupName, Name, `Collate`) AND bes_like(g.Note, Note, `Collate`)
        ORDER BY g.InstGroupID;
END //

-- The offload rule of each group (with the type of @SerialNumber's machines: of the machine named).
DROP PROCEDURE IF EXISTS gsp_OffloadRuleMachineGroupSearch //
CREATE PROCEDURE gsp_OffloadRuleMachineGroupSearch(IN SystemID SMALLINT, IN SerialNumber VARCHAR(128),
    IN HardType INT, IN ProcUserID BIGINT)
BEGIN
    SELECT g.SystemID, g.InstGroupID, g.GroupName, g.OffloadClassifiedValue, g.OffloadUnclassifiedValue,
           IFNULL(HardType, 0) AS HardType
        FROM MachineGroup g
        WHERE g.SystemID = SystemID AND (SerialNumber IS NULL OR EXISTS (SELECT 1 FROM Machine m
            WHERE m.InstGroupID = g.InstGroupID AND m.SerialNumber = SerialNumber
              AND (HardType IS NULL OR m.HardType = HardType)))
        ORDER BY g.InstGroupID;
END //

-- @OffloadRuleList: <Args InsGrpID CLVal UnCLVal/> a group; a value left out is cleared.
DROP PROCEDURE IF EXISTS gsp_OffloadRuleMachineGroupUpdate //
CREATE PROCEDURE gsp_OffloadRuleMachineGroupUpdate(IN SystemID SMALLINT, IN OffloadRuleList LONGTEXT,
    IN ProcUserID BIGINT)
BEGIN
    DECLARE n, i INT DEFAULT 0;
    DECLARE p VARCHAR(64);
    SET n = IFNULL(ExtractValue(OffloadRuleList, 'count(/Root/Args)'), 0);
    WHILE i < n DO
        SET i = i + 1, p = CONCAT('/Root/Args[', i, ']/@');
        UPDATE MachineGroup g SET g.OffloadClassifiedValue = bes_xml_value(OffloadRuleList, CONCAT(p, 'CLVal')),
                g.OffloadUnclassifiedValue = bes_xml_value(OffloadRuleList, CONCAT(p, 'UnCLVal'))
            WHERE g.SystemID = SystemID AND g.InstGroupID = bes_xml_value(OffloadRuleList, CONCAT(p, 'InsGrpID'));
    END WHILE;
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Software (SoftwareID), its released versions and what each machine has installed
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS Software;
CREATE TABLE Software (
    SystemID    SMALLINT NOT NULL,
    SoftID      INT NOT NULL,
    Softname    VARCHAR(256) NULL,
    InsertDate  DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    PRIMARY KEY (SystemID, SoftID)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS ReleasedSoftware;
CREATE TABLE ReleasedSoftware (
    SystemID        SMALLINT NOT NULL,
    SoftID          INT NOT NULL,
    Version         VARCHAR(128) NOT NULL,
    UpdateFile      VARCHAR(1024) NULL,
    ReleaseComment  VARCHAR(1024) NULL,
    UpdateDate      DATETIME(3) NULL,
    Hash            VARCHAR(256) NULL,
    InsertDate      DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    PRIMARY KEY (SystemID, SoftID, Version)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS Install;
CREATE TABLE Install (
    SystemID        SMALLINT NOT NULL,
    HardwareID      INT NOT NULL,
    SoftID          INT NOT NULL,
    Version         VARCHAR(128) NULL,
    NewVersion      VARCHAR(128) NULL,
    LastApplying    DATETIME(3) NULL,
    ValidInstall    TINYINT(1) NULL,
    UpdateStatus    INT NULL,
    InstallComment  VARCHAR(1024) NULL,
    Valid           TINYINT(1) NULL,
    InstallDate     DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    PRIMARY KEY (HardwareID, SoftID)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

DROP PROCEDURE IF EXISTS gsp_SoftwareAdd //
CREATE PROCEDURE gsp_SoftwareAdd(IN SystemID SMALLINT, IN SoftID INT, IN Softname VARCHAR(256), IN ProcUserID BIGINT)
BEGIN
    IF EXISTS (SELECT 1 FROM Software s WHERE s.SystemID = SystemID AND s.SoftID = SoftID) THEN
        CALL bes_raise(718, 'The software is registered');
    END IF;
    INSERT INTO Software (SystemID, SoftID, Softname) VALUES (SystemID, SoftID, Softname);
END //

DROP PROCEDURE IF EXISTS gsp_SoftwareInfoChange //
CREATE PROCEDURE gsp_SoftwareInfoChange(IN SystemID SMALLINT, IN SoftID INT, IN SoftName VARCHAR(256), IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Software s WHERE s.SystemID = SystemID AND s.SoftID = SoftID) THEN
        CALL bes_raise(714, 'No such software');
    END IF;
    UPDATE Software s SET s.Softname = IFNULL(SoftName, s.Softname) WHERE s.SystemID = SystemID AND s.SoftID = SoftID;
END //

-- Software still released is not unregistered.
DROP PROCEDURE IF EXISTS gsp_SoftwareDel //
CREATE PROCEDURE gsp_SoftwareDel(IN SystemID SMALLINT, IN SoftwareID INT, IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Software s WHERE s.SystemID = SystemID AND s.SoftID = SoftwareID) THEN
        CALL bes_raise(714, 'No such software');
    END IF;
    IF EXISTS (SELECT 1 FROM ReleasedSoftware r WHERE r.SystemID = SystemID AND r.SoftID = SoftwareID) THEN
        CALL bes_raise(713, 'The software has released versions');
    END IF;
    DELETE s FROM Software s WHERE s.SystemID = SystemID AND s.SoftID = SoftwareID;
END //

DROP PROCEDURE IF EXISTS gsp_SoftwareSearch //
CREATE PROCEDURE gsp_SoftwareSearch(IN SystemID SMALLINT, IN SoftwareID INT, IN Name VARCHAR(256),
    IN `Collate` INT, IN ProcUserID BIGINT)
BEGIN
    SELECT s.SystemID, s.SoftID, s.Softname, s.InsertDate FROM Software s
        WHERE s.SystemID = SystemID AND (SoftwareID IS NULL OR s.SoftID = SoftwareID)
          AND bes_like(s.Softname, Name, `Collate`)
        ORDER BY s.SoftID;
END //

DROP PROCEDURE IF EXISTS gsp_ReleasedSoftwareAdd //
CREATE PROCEDURE gsp_ReleasedSoftwareAdd(IN SystemID SMALLINT, IN SoftID INT, IN Version VARCHAR(128),
    IN UpdateFile VARCHAR(1024), IN ReleaseComment VARCHAR(1024), IN UpdateDate DATETIME(3), IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Software s WHERE s.SystemID = SystemID AND s.SoftID = SoftID) THEN
        CALL bes_raise(714, 'No such software');
    END IF;
    IF EXISTS (SELECT 1 FROM ReleasedSoftware r WHERE r.SystemID = SystemID AND r.SoftID = SoftID AND r.Version = Version) THEN
        CALL bes_raise(713, 'The version is released');
    END IF;
    INSERT INTO ReleasedSoftware (SystemID, SoftID, Version, UpdateFile, ReleaseComment, UpdateDate)
        VALUES (SystemID, SoftID, Version, UpdateFile, ReleaseComment, UpdateDate);
END //

-- Changes the released @Version (to @NewVersion when handed in); a value not handed in stays.
DROP PROCEDURE IF EXISTS gsp_ReleasedSoftChange //
CREATE PROCEDURE gsp_ReleasedSoftChange(IN SystemID SMALLINT, IN SoftID INT, IN Version VARCHAR(128),
    IN NewVersion VARCHAR(128), IN UpdateFile VARCHAR(1024), IN ReleaseComment VARCHAR(1024),
    IN UpdateDate DATETIME(3), IN Hash VARCHAR(256), IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM ReleasedSoftware r WHERE r.SystemID = SystemID AND r.SoftID = SoftID AND r.Version <=> Version) THEN
        CALL bes_raise(716, 'No such released software');
    END IF;
    UPDATE ReleasedSoftware r
        SET r.Version = IFNULL(NewVersion, r.Version), r.UpdateFile = IFNULL(UpdateFile, r.UpdateFile),
            r.ReleaseComment = IFNULL(ReleaseComment, r.ReleaseComment), r.UpdateDate = IFNULL(UpdateDate, r.UpdateDate),
            r.Hash = IFNULL(Hash, r.Hash)
        WHERE r.SystemID = SystemID AND r.SoftID = SoftID AND r.Version <=> Version;
END //

DROP PROCEDURE IF EXISTS gsp_SoftwareReleasedDel //
CREATE PROCEDURE gsp_SoftwareReleasedDel(IN SystemID SMALLINT, IN SoftwareID INT, IN Version VARCHAR(128), IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM ReleasedSoftware r WHERE r.SystemID = SystemID AND r.SoftID = SoftwareID AND r.Version <=> Version) THEN
        CALL bes_raise(716, 'No such released software');
    END IF;
    DELETE r FROM ReleasedSoftware r WHERE r.SystemID = SystemID AND r.SoftID = SoftwareID AND r.Version <=> Version;
END //

DROP PROCEDURE IF EXISTS gsp_ReleasedSoftwareSearch //
CREATE PROCEDURE gsp_ReleasedSoftwareSearch(IN SystemID SMALLINT, IN SoftID INT, IN Version VARCHAR(128),
    IN UpdateFile VARCHAR(1024), IN ReleaseComment VARCHAR(1024), IN `Collate` INT, IN ProcUserID BIGINT)
BEGIN
    SELECT r.SystemID, r.SoftID, r.Version, r.UpdateFile, r.ReleaseComment, r.InsertDate, r.UpdateDate, r.Hash
        FROM ReleasedSoftware r
        WHERE r.SystemID = SystemID AND (SoftID IS NULL OR r.SoftID = SoftID) AND bes_like(r.Version, Version, `Collate`)
          AND bes_like(r.UpdateFile, UpdateFile, `Collate`) AND bes_like(r.ReleaseComment, ReleaseComment, `Collate`)
        ORDER BY r.SoftID, r.InsertDate;
END //

DROP PROCEDURE IF EXISTS gsp_InstallAdd //
CREATE PROCEDURE gsp_InstallAdd(IN SystemID SMALLINT, IN HardwareID INT, IN SoftID INT, IN Version VARCHAR(128),
    IN NewVersion VARCHAR(128), IN LastApplying DATETIME(3), IN ValidInstall TINYINT, IN UpdateStatus INT,
    IN InstallComment VARCHAR(1024), IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Machine m WHERE m.HardwareID = HardwareID) THEN
        CALL bes_raise(701, 'No such machine');
    END IF;
    IF EXISTS (SELECT 1 FROM Install s WHERE s.HardwareID = HardwareID AND s.SoftID = SoftID) THEN
        CALL bes_raise(719, 'The install is registered');
    END IF;
    INSERT INTO Install (SystemID, HardwareID, SoftID, Version, NewVersion, LastApplying, ValidInstall,
            UpdateStatus, InstallComment)
        VALUES (SystemID, HardwareID, SoftID, Version, NewVersion, LastApplying, ValidInstall, UpdateStatus, InstallComment);
END //

-- Changes the install of @SoftID on @HardwareID, or on each machine of @HardwareIdList.
DROP PROCEDURE IF EXISTS gsp_InstallInfoChange //
CREATE PROCEDURE gsp_InstallInfoChange(IN SystemID SMALLINT, IN HardwareID INT, IN HardwareIdList LONGTEXT,
    IN NoPermCheck TINYINT, IN SoftID INT, IN ValidInstall TINYINT, IN NewVersion VARCHAR(128),
    IN Version VARCHAR(128), IN LastApplying DATETIME(3), IN UpdateStatus INT, IN InstallDate DATETIME(3),
    IN InstallComment VARCHAR(1024), IN Valid TINYINT, IN ProcUserID BIGINT)
BEGIN
    DECLARE n, i, id INT DEFAULT 0;
    SET n = IFNULL(ExtractValue(HardwareIdList, 'count(/Root/Args)'), 0);
    IF n = 0 AND NOT EXISTS (SELECT 1 FROM Install s WHERE s.HardwareID = HardwareID AND s.SoftID = SoftID) THEN
        CALL bes_raise(723, 'No such install');
    END IF;
    WHILE i <= n DO
        SET id = IF(n = 0, HardwareID, bes_xml_value(HardwareIdList, CONCAT('/Root/Args[', GREATEST(i, 1), ']/@Id')));
        UPDATE Install s
            SET s.ValidInstall = IFNULL(ValidInstall, s.ValidInstall), s.NewVersion = IFNULL(NewVersion, s.NewVersion),
                s.Version = IFNULL(Version, s.Version), s.LastApplying = IFNULL(LastApplying, s.LastApplying),
                s.UpdateStatus = IFNULL(UpdateStatus, s.UpdateStatus), s.InstallDate = IFNULL(InstallDate, s.InstallDate),
                s.InstallComment = IFNULL(InstallComment, s.InstallComment), s.Valid = IFNULL(Valid, s.Valid)
            WHERE s.HardwareID = id AND s.SoftID = SoftID;
        SET i = i + 1;
    END WHILE;
END //

DROP PROCEDURE IF EXISTS gsp_InstallDel //
CREATE PROCEDURE gsp_InstallDel(IN SystemID SMALLINT, IN HardwareID INT, IN SoftwareID INT, IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Install s WHERE s.HardwareID = HardwareID AND s.SoftID = SoftwareID) THEN
        CALL bes_raise(723, 'No such install');
    END IF;
    DELETE s FROM Install s WHERE s.HardwareID = HardwareID AND s.SoftID = SoftwareID;
END //

-- Installs matching what is handed in; @SoftID 99 (SoftwareID.CameraFirmwareAll) stands for the
-- camera firmwares (50-54).
DROP PROCEDURE IF EXISTS gsp_InstallSearch //
CREATE PROCEDURE gsp_InstallSearch(IN SystemID SMALLINT, IN HardwareID INT, IN SoftID INT, IN ValidInstall TINYINT,
    IN NewVersion VARCHAR(128), IN Version VARCHAR(128), IN LastApplying DATETIME(3), IN UpdateStatus INT,
    IN InstallComment VARCHAR(1024), IN StrCol INT, IN InstallDate DATETIME(3), IN ProcUserID BIGINT)
BEGIN
    SELECT s.SystemID, s.HardwareID, s.SoftID, s.Version, s.NewVersion, s.ValidInstall, s.LastApplying,
           s.UpdateStatus, s.InstallDate, s.InstallComment, m.Confirmation, m.HardwareName
        FROM Install s JOIN Machine m ON m.HardwareID = s.HardwareID
        WHERE m.SystemID = SystemID AND (HardwareID IS NULL OR s.HardwareID = HardwareID)
          AND (SoftID IS NULL OR s.SoftID = SoftID OR (SoftID = 99 AND s.SoftID BETWEEN 50 AND 54))
          AND (ValidInstall IS NULL OR s.ValidInstall = ValidInstall) AND (UpdateStatus IS NULL OR s.UpdateStatus = UpdateStatus)
          AND (LastApplying IS NULL OR s.LastApplying >= LastApplying) AND (InstallDate IS NULL OR s.InstallDate >= InstallDate)
          AND bes_like(s.NewVersion, NewVersion, StrCol) AND bes_like(s.Version, Version, StrCol)
          AND bes_like(s.InstallComment, InstallComment, StrCol)
        ORDER BY s.HardwareID, s.SoftID;
END //
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Operation logs (OperationKind), the contents each names and the contents moved between drives
-- ---------------------------------------------------------------------------------------------
DROP TABLE IF EXISTS OperationLog;
CREATE TABLE OperationLog (
    LogNo            BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID         SMALLINT NOT NULL,
    OperationID      INT NOT NULL,
    EContentsID      INT NULL,
    OperateUser1     VARCHAR(256) NULL,
    OperateUser2     VARCHAR(256) NULL,
    SourceObject     VARCHAR(512) NULL,
    Type             VARCHAR(256) NULL,
    Param1           TEXT NULL,
    Param2           TEXT NULL,
    Eternal          TINYINT(1) NOT NULL DEFAULT 0,
    Success          TINYINT(1) NOT NULL DEFAULT 0,
    ErrorID          INT NULL,
    DeleteSourceDate DATETIME(3) NULL,
    InsertDate       DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    KEY (SystemID, InsertDate),
    KEY (EContentsID)
) DEFAULT CHARSET = utf8mb4;

-- What a log keeps of the contents it names, past the contents' deletion.
DROP TABLE IF EXISTS LogContentsInfo;
CREATE TABLE LogContentsInfo (
    SystemID     SMALLINT NOT NULL,
    EContentsID  INT NOT NULL,
    ContentsKind INT NULL,
    InsertDate   DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    PRIMARY KEY (SystemID, EContentsID)
) DEFAULT CHARSET = utf8mb4;

DROP TABLE IF EXISTS RolloverLog;
CREATE TABLE RolloverLog (
    RolloverLogNo BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SystemID      SMALLINT NOT NULL,
    EContentsID   INT NOT NULL,
    FromDriveID   INT NOT NULL,
    ToDriveID     INT NOT NULL,
    ProcUserID    BIGINT NULL,
    InsertDate    DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3)
) DEFAULT CHARSET = utf8mb4;
DELIMITER //

-- Keeps the kind of the contents @EContentsID for its logs (gsp_LogAdd calls it).
DROP PROCEDURE IF EXISTS gsp_LogContentsInfoAdd //
CREATE PROCEDURE gsp_LogContentsInfoAdd(IN SystemID SMALLINT, IN EContentsID INT)
BEGIN
    IF EContentsID IS NOT NULL THEN
        INSERT INTO LogContentsInfo (SystemID, EContentsID, ContentsKind)
            VALUES (SystemID, EContentsID, (SELECT c.ContentsKind FROM Contents c
                WHERE c.SystemID = SystemID AND c.EContentsID = EContentsID))
            ON DUPLICATE KEY UPDATE ContentsKind = IFNULL(VALUES(ContentsKind), LogContentsInfo.ContentsKind);
    END IF;
END //

DROP PROCEDURE IF EXISTS gsp_LogAdd //
CREATE PROCEDURE gsp_LogAdd(IN SystemID SMALLINT, IN EContentsID INT, IN OpeKind INT, IN User1 VARCHAR(256),
    IN User2 VARCHAR(256), IN Source VARCHAR(512), IN Type VARCHAR(256), IN Param1 TEXT, IN Param2 TEXT,
    IN Eternal TINYINT, IN Success TINYINT, IN ErrorID INT, IN DeleteSource DATETIME(3), IN ProcUserID BIGINT,
    OUT LogNo BIGINT)
BEGIN
    INSERT INTO OperationLog (SystemID, OperationID, EContentsID, OperateUser1, OperateUser2, SourceObject, Type,
            Param1, Param2, Eternal, Success, ErrorID, DeleteSourceDate)
        VALUES (SystemID, IFNULL(OpeKind, 0), EContentsID, User1, User2, Source, Type, Param1, Param2,
            IFNULL(Eternal, 0), IFNULL(Success, 0), ErrorID, DeleteSource);
    SET LogNo = LAST_INSERT_ID();
    CALL gsp_LogContentsInfoAdd(SystemID, EContentsID);
END //

DROP PROCEDURE IF EXISTS gsp_LogDel //
CREATE PROCEDURE gsp_LogDel(IN SystemID SMALLINT, IN LogNo BIGINT, IN ProcUserID BIGINT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM OperationLog o WHERE o.SystemID = SystemID AND o.LogNo = LogNo) THEN
        CALL bes_raise(601, 'No such log');
    END IF;
    DELETE o FROM OperationLog o WHERE o.SystemID = SystemID AND o.LogNo = LogNo;
END //

-- Deletes the logs written before @LogDeleteDate, the lasting (Eternal) ones only with
-- @DeleteEternal, at most @ProcLimit of them (oldest first; none given or 0: all), and hands back
-- how many it deleted.
DROP PROCEDURE IF EXISTS gsp_LogBatchDel //
CREATE PROCEDURE gsp_LogBatchDel(IN SystemID SMALLINT, IN LogDeleteDate DATETIME(3), IN DeleteEternal TINYINT,
    IN ProcLimit INT, IN ProcUserID BIGINT, OUT ProcCount BIGINT)
BEGIN
    DECLARE n BIGINT DEFAULT IF(IFNULL(ProcLimit, 0) > 0, ProcLimit, 9223372036854775807);
    DELETE FROM OperationLog
        WHERE OperationLog.SystemID = SystemID AND OperationLog.InsertDate < LogDeleteDate
          AND (DeleteEternal = 1 OR OperationLog.Eternal = 0)
        ORDER BY OperationLog.LogNo LIMIT n;
    SET ProcCount = ROW_COUNT();
END //

-- Logs matching every filter handed in: @LogNo; the contents of @FltContents (<Args Mode='1' ID/>,
-- unless @EContentsALL), with @DelEntity those whose contents were deleted; the kinds of @FltKind
-- (<Args Mode='2' ID/>, OperationKind as uint); the users of @FltUser (<Args Mode='3' NAME/>: a user
-- number; <Args Mode='4' ID/>: the members of a group); @Eternal; the period @STDate-@ETDate of
-- their writing and @STDelDate-@ETDelDate of their contents' deletion; at most @MaxCount.
DROP PROCEDURE IF EXISTS gsp_LogSearch //
CREATE PROCEDURE gsp_LogSearch(IN SystemID SMALLINT, IN LogNo BIGINT, IN ProcUserID BIGINT, IN DelEntity TINYINT,
    IN FltContents LONGTEXT, IN EContentsALL TINYINT, IN FltKind LONGTEXT, IN FltUser LONGTEXT, IN Eternal TINYINT,
    IN STDate DATETIME(3), IN ETDate DATETIME(3), IN STDelDate DATETIME(3), IN ETDelDate DATETIME(3), IN MaxCount INT)
BEGIN
    DECLARE n BIGINT DEFAULT IF(IFNULL(MaxCount, 0) > 0, MaxCount, 9223372036854775807);
    DECLARE ids, kinds, users LONGTEXT;
    DECLARE c, i INT DEFAULT 0;
    -- each filter as a list ' 1 2 3 ' (ExtractValue joins the matches with spaces), NULL when it
    -- names nothing; the user numbers as a list of \x01-separated names
    IF IFNULL(EContentsALL, 1) = 0 AND ExtractValue(FltContents, 'count(/Root/Args[@Mode="1"])') > 0 THEN
        SET ids = CONCAT(' ', ExtractValue(FltContents, '/Root/Args[@Mode="1"]/@ID'), ' ');
    END IF;
    IF ExtractValue(FltKind, 'count(/Root/Args[@Mode="2"])') > 0 THEN
        SET kinds = CONCAT(' ', ExtractValue(FltKind, '/Root/Args[@Mode="2"]/@ID'), ' ');
    END IF;
    SET c = IFNULL(ExtractValue(FltUser, 'count(/Root/Args)'), 0);
    IF c > 0 THEN
        SET users = CONCAT(' ', ExtractValue(FltUser, '/Root/Args[@Mode="4"]/@ID'), ' ', CHAR(1));
        WHILE i < c DO
            SET i = i + 1;
            SET users = CONCAT(users, IFNULL(bes_xml_value(FltUser, CONCAT('/Root/Args[', i, ']/@NAME')), ''), CHAR(1));
        END WHILE;
    END IF;
    SELECT o.SystemID, o.LogNo, o.OperationID, o.OperateUser1, o.OperateUser2, o.Eternal, o.ErrorID, o.EContentsID,
           o.DeleteSourceDate, o.SourceObject, o.Success, o.InsertDate, o.Type, o.Param1, o.Param2, lc.ContentsKind
        FROM OperationLog o LEFT JOIN LogContentsInfo lc ON lc.SystemID = o.SystemID AND lc.EContentsID = o.EContentsID
        WHERE o.SystemID = SystemID AND (LogNo IS NULL OR o.LogNo = LogNo)
          AND (ids IS NULL OR LOCATE(CONCAT(' ', o.EContentsID, ' '), ids) > 0)
          AND (IFNULL(DelEntity, 0) = 0 OR o.DeleteSourceDate IS NOT NULL)
          AND (kinds IS NULL OR LOCATE(CONCAT(' ', o.OperationID & 0xFFFFFFFF, ' '), kinds) > 0)
          AND (users IS NULL OR LOCATE(CONCAT(CHAR(1), o.OperateUser1, CHAR(1)), users) > 0
               OR LOCATE(CONCAT(CHAR(1), o.OperateUser2, CHAR(1)), users) > 0
               OR bes_log_user_in_groups(o.OperateUser1, SUBSTRING_INDEX(users, CHAR(1), 1))
               OR bes_log_user_in_groups(o.OperateUser2, SUBSTRING_INDEX(users, CHAR(1), 1)))
          AND (Eternal IS NULL OR o.Eternal = Eternal)
          AND (STDate IS NULL OR o.InsertDate >= STDate) AND (ETDate IS NULL OR o.InsertDate <= ETDate)
          AND (STDelDate IS NULL OR o.DeleteSourceDate >= STDelDate) AND (ETDelDate IS NULL OR o.DeleteSourceDate <= ETDelDate)
        ORDER BY o.LogNo LIMIT n;
END //

DROP PROCEDURE IF EXISTS gsp_LogRolloverAdd //
CREATE PROCEDURE gsp_LogRolloverAdd(IN SystemID SMALLINT, IN EContentsID INT, IN FromDriveID INT, IN ToDriveID INT,
    IN ProcUserID BIGINT)
BEGIN
    INSERT INTO RolloverLog (SystemID, EContentsID, FromDriveID, ToDriveID, ProcUserID)
        VALUES (SystemID, EContentsID, FromDriveID, ToDriveID, ProcUserID);
END //

-- A log's user (a user number) is a member of one of the groups of the list ' 1 2 '.
DROP FUNCTION IF EXISTS bes_log_user_in_groups //
CREATE FUNCTION bes_log_user_in_groups(userNum VARCHAR(256), groups TEXT) RETURNS TINYINT READS SQL DATA
BEGIN
    RETURN userNum IS NOT NULL AND EXISTS (SELECT 1 FROM UserInfo u JOIN GroupMember m ON m.UserID = u.UserID
        WHERE u.UserNum = userNum AND LOCATE(CONCAT(' ', m.GroupID, ' '), groups) > 0);
END //

-- The contents kept on a drive (their drive list in the contents section's ContentsAttr, Type 2).
DROP FUNCTION IF EXISTS bes_drive_contents //
CREATE FUNCTION bes_drive_contents(id INT) RETURNS INT READS SQL DATA
    RETURN (SELECT COUNT(DISTINCT a.EContentsID) FROM ContentsAttr a
        WHERE a.Type = 2 AND a.Name = 'DriveID' AND a.Value = CAST(id AS CHAR)) //
DELIMITER ;

-- The parameters of system 1 (BesEnviroment.SystemID when the config has no SID), so that
-- gsp_SystemSettingAdd finds them. The numbers the network search reads as int have the defaults
-- the code gives: the BEC port 11220, the FE upload port 11222; the FE search port 43210
-- (BERemoteFE); the streaming ports the FE's PortInfo uses (its command ports 22211 and 32211, its
-- data ports 5088, 5028 and 5148); SMTP port 0 (the mail's own); polling on (a missing value counts
-- as 1), BWC polling off. The code has none for the BEC remote update's ports (11221 for the
-- client, 11225 for the admin), the HTTP helper's port (11224), all as the shipped BES.exe.config,
-- and the recorders' stream control port (22212, BERemoteVPU's listener). The others are not set.
INSERT INTO SystemSetting (SystemID, IParamID, ParamName, ValN) VALUES
    (1, 10000, 'ScheduleDelScheduleName', NULL),
    (1, 10003, 'SchedulePeriodUserLogName', NULL),
    (1, 10005, 'SchedulePeriodInvalidVideoName', NULL),
    (1, 10007, 'ScheduleWorkTimeName', NULL),
    (1, 10008, 'ScheduleCaseFileRetentionName', NULL),
    (1, 10009, 'ScheduleAlertUploadingName', NULL),
    (1, 10010, 'ScheduleSendtoGroup', NULL),
    (1, 11010, 'ServerPassMaxStr', NULL),
    (1, 11011, 'ServerPassMinStr', NULL),
    (1, 11012, 'ServerPassWithNum', NULL),
    (1, 11013, 'ServerPassMixStrSize', NULL),
    (1, 11014, 'ServerPassEffectiveDay', NULL),
    (1, 11015, 'ServerPassPolicyValid', NULL),
    (1, 11016, 'ServerPassOSLogin', NULL),
    (1, 11017, 'ServerPassLengthPolicyValid', NULL),
    (1, 11018, 'ServerPassDurationPolicyValid', NULL),
    (1, 11019, 'ServerPassSaveADuserPassValid', NULL),
    (1, 11051, 'NetworkConnectAuthVPUid', NULL),
    (1, 11052, 'NetworkConnectAuthVPUpassword', NULL),
    (1, 11053, 'NetworkConnectAuthVPUidBef', NULL),
    (1, 11054, 'NetworkConnectAuthVPUpasswordBef', NULL),
    (1, 11061, 'NetworkConnectAuthBWCid', NULL),
    (1, 11062, 'NetworkConnectAuthBWCpassword', NULL),
    (1, 11063, 'NetworkConnectAuthBWCidBef', NULL),
    (1, 11064, 'NetworkConnectAuthBWCpasswordBef', NULL),
    (1, 11071, 'NetworkConnectAuthVPUFEid', NULL),
    (1, 11072, 'NetworkConnectAuthVPUFEpassword', NULL),
    (1, 11073, 'NetworkConnectAuthVPUFEidBef', NULL),
    (1, 11074, 'NetworkConnectAuthVPUFEpasswordBef', NULL),
    (1, 11081, 'NetworkConnectAuthBWCFEid', NULL),
    (1, 11082, 'NetworkConnectAuthBWCFEpassword', NULL),
    (1, 11083, 'NetworkConnectAuthBWCFEidBef', NULL),
    (1, 11084, 'NetworkConnectAuthBWCFEpasswordBef', NULL),
    (1, 11091, 'NWAuthFileRemoteUpdateVPU', NULL),
    (1, 11092, 'NWAuthFileRemoteUpdateBWC', NULL),
    (1, 12501, 'ServerBecPortName', 11220),
    (1, 12502, 'ServerBecUpPortForClientName', 11221),
    (1, 12503, 'ServerBecUpPortForAdminName', 11225),
    (1, 12504, 'ServerSearchFEPortName', 43210),
    (1, 12505, 'ServerBecStreamPortName', 22211),
    (1, 12506, 'ServerFEStreamPortName', 32211),
    (1, 12507, 'ServerHttpPortName', 11224),
    (1, 12508, 'ServerStrmIPName', NULL),
    (1, 12509, 'ServerFEUpPort', 11222),
    (1, 12510, 'ServerBesStreamVideoPortName', 5088),
    (1, 12511, 'ServerBesStreamAudioPortName', 5028),
    (1, 12512, 'ServerBeStreamCtrlPortName', 22212),
    (1, 12513, 'ServerOfficeCodeName', NULL),
    (1, 12514, 'ServerSMTPServer', NULL),
    (1, 12515, 'ServerSMTPAccount', NULL),
    (1, 12516, 'ServerSMTPPassword', NULL),
    (1, 12517, 'ServerSMTPPort', 0),
    (1, 12526, 'SereverPollingSetting', 1),
    (1, 12530, 'ServerBesStreamMetaPortName', 5148),
    (1, 12531, 'ServerBesStreamVideoOnlyWhileRec', NULL),
    (1, 12532, 'ServerBesStreamAudioOnlyWhileRec', NULL),
    (1, 12533, 'ServerBesStreamRemoteRec', NULL),
    (1, 12534, 'ServerPollingSettingForBWC', 0),
    (1, 12535, 'PublishRequestTypeList', NULL),
    (1, 12536, 'OffloadRuleClassifiedDefault', NULL),
    (1, 12537, 'OffloadRuleUnclassifiedDefault', NULL),
    (1, 12538, 'VPUMk2StreamingBitrate', NULL),
    (1, 12539, 'VPUMk2StreamingResolution', NULL),
    (1, 12540, 'VPUMk2StreamingFramerate', NULL),
    (1, 12541, 'VPUMk3StreamingBitrate', NULL),
    (1, 12542, 'VPUMk3StreamingResolution', NULL),
    (1, 12543, 'VPUMk3StreamingFramerate', NULL),
    (1, 12544, 'ServerBesStreamRemoteRecStop', NULL),
    (1, 12545, 'ServerBesStreamOSDField1', NULL),
    (1, 12546, 'ServerBesStreamOSDField2', NULL),
    (1, 12547, 'ServerBesStreamOSDField3', NULL),
    (1, 12548, 'ServerBesStreamOSDField4', NULL),
    (1, 12549, 'ServerBesStreamOSDField5', NULL),
    (1, 12550, 'ServerBesStreamOfficer1ID', NULL),
    (1, 12551, 'ServerBesStreamOfficer1Name', NULL),
    (1, 12552, 'ServerBesStreamOfficer2ID', NULL),
    (1, 12553, 'ServerBesStreamOfficer2Name', NULL),
    (1, 12554, 'ServerBesStreamGPSLAT', NULL),
    (1, 12555, 'ServerBesStreamGPSLON', NULL),
    (1, 12556, 'ServerBesStreamGPSSPD', NULL),
    (1, 12557, 'ServerBesStreamRadarOWN', NULL),
    (1, 12558, 'ServerBesStreamRadarTGT', NULL),
    (1, 12559, 'ServerBesStreamVIDAREA', NULL),
    (1, 12560, 'ServerBesStreamTrigger', NULL),
    (1, 12561, 'ServerBesStreamTimestamp', NULL),
    (1, 12562, 'ServerBesIdentifer', NULL);
-- What a viewer's open of a live stream reads: the streaming server's address (this machine) and
-- the flags of the streaming setting (video and audio not only while recording, no remote
-- recording start or stop).
UPDATE SystemSetting SET ValS = '127.0.0.1' WHERE SystemID = 1 AND IParamID = 12508;
UPDATE SystemSetting SET ValB = 0 WHERE SystemID = 1 AND IParamID IN (12531, 12532, 12533, 12544);

-- This server's system (its login and install machine are written when it moves to another database).
INSERT INTO ICVSystemInfo (SystemID, LoginUser, InstMachine) VALUES (1, '', '');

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

-- A date as BesUtil.CreateDateString writes it (yyyy-MM-dd HH:mm:ss:fff); the year-1 date of an
-- unset DateTime is NULL.
DROP FUNCTION IF EXISTS bes_date //
CREATE FUNCTION bes_date(s VARCHAR(32)) RETURNS DATETIME DETERMINISTIC
RETURN IF(s IS NULL OR s LIKE '0001-%', NULL, STR_TO_DATE(s, '%Y-%m-%d %H:%i:%s:%f')) //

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

-- Server settings, machines, software, logs


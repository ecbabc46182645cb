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
    RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ExtractValue(xml, path),
        '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
END //

-- A flag as the managers write it into XML (bool.ToString() "True"/"False", or "1"/"0").
DROP FUNCTION IF EXISTS bes_text_flag //
CREATE FUNCTION bes_text_flag(v VARCHAR(16)) RETURNS TINYINT DETERMINISTIC
BEGIN
    RETURN CASE WHEN v IS NULL OR v = '' THEN NULL
                WHEN LOWER(v) IN ('true', '1') THEN 1
                ELSE 0 END;
END //

-- A date as the managers write it into XML (DateTime.ToString() of the server's culture).
DROP FUNCTION IF EXISTS bes_text_date //
CREATE FUNCTION bes_text_date(v VARCHAR(64)) RETURNS DATETIME(3) DETERMINISTIC
BEGIN
    DECLARE d DATETIME(3);
    IF v IS NULL OR v = '' THEN RETURN NULL; END IF;
    SET d = STR_TO_DATE(v, '%Y-%m-%d %H:%i:%s');
    IF d IS NULL THEN SET d = STR_TO_DATE(v, '%Y/%m/%d %H:%i:%s'); END IF;
    IF d IS NULL THEN SET d = STR_TO_DATE(v, '%m/%d/%Y %h:%i:%s %p'); END IF;
    IF d IS NULL THEN SET d = STR_TO_DATE(v, '%m/%d/%Y %H:%i:%s'); END IF;
    RETURN d;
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
        IF bes_text_flag(bes_xml_value(DelDrive, CONCAT(p, 'CheckAssign'))) = 1 AND bes_drive_contents(id) > 0 THEN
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
                VALUES (id, SystemID, nm, IFNULL(bes_text_flag(bes_xml_value(AddDrive, CONCAT(p, 'Unlimited'))), 0),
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
            m.SdFormat_Date_BES = IF(sd, bes_text_date(bes_xml_value(HardwareStatus, '/Root/Args/SdFormatDateBES')), m.SdFormat_Date_BES),
            m.SdFormat_Date_BWC = IF(sd, bes_text_date(bes_xml_value(HardwareStatus, '/Root/Args/SdFormatDateBWC')), m.SdFormat_Date_BWC),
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
            ver = bes_xml_value(Param, CONCAT(p, 'SoftVer')), last = bes_text_date(bes_xml_value(Param, CONCAT(p, 'LastApplying'))),
            id = NULL;
        SELECT MIN(m.HardwareID) INTO id FROM Machine m WHERE m.SystemID = SystemID AND m.HardType = typ
            AND ((mac IS NOT NULL AND m.MACaddress = mac) OR (mac IS NULL AND ser IS NOT NULL AND m.SerialNumber = ser));
        IF id IS NULL THEN
            INSERT INTO Machine (SystemID, HardType, Confirmation) VALUES (SystemID, typ, 0);
            SET id = LAST_INSERT_ID();
        END IF;
        UPDATE Machine m SET
            m.HardwareName = IFNULL(bes_xml_value(Param, CONCAT(p, 'HardwareName')), m.HardwareName),
            m.Confirmation = IFNULL(bes_text_flag(bes_xml_value(Param, CONCAT(p, 'Confirm'))), m.Confirmation),
            m.HardVersion = IFNULL(bes_xml_value(Param, CONCAT(p, 'Version')), m.HardVersion),
            m.ValidInstall = IFNULL(bes_text_flag(bes_xml_value(Param, CONCAT(p, 'ValidInstall'))), m.ValidInstall),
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
-- the code gives: the BEC port 11220, the FE upload port 11222 and no update or HTTP port (0, as
-- BES.exe); the FE search port 43210 (BERemoteFE); the streaming ports the FE's PortInfo uses (its
-- command ports 22211 and 32211, its data ports 5088, 5028 and 5148); SMTP port 0 (the mail's own);
-- polling on (a missing value counts as 1), BWC polling off. The others are not set.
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
    (1, 12502, 'ServerBecUpPortForClientName', 0),
    (1, 12503, 'ServerBecUpPortForAdminName', 0),
    (1, 12504, 'ServerSearchFEPortName', 43210),
    (1, 12505, 'ServerBecStreamPortName', 22211),
    (1, 12506, 'ServerFEStreamPortName', 32211),
    (1, 12507, 'ServerHttpPortName', 0),
    (1, 12508, 'ServerStrmIPName', NULL),
    (1, 12509, 'ServerFEUpPort', 11222),
    (1, 12510, 'ServerBesStreamVideoPortName', 5088),
    (1, 12511, 'ServerBesStreamAudioPortName', 5028),
    (1, 12512, 'ServerBeStreamCtrlPortName', 0),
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

-- This server's system (its login and install machine are written when it moves to another database).
INSERT INTO ICVSystemInfo (SystemID, LoginUser, InstMachine) VALUES (1, '', '');

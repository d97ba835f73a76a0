-- 基本情報DB: ログインユーザー設定 (W120_SettingLoginUser)
DELIMITER //

-- ユーザー一覧
CREATE PROCEDURE ReadUserList()
BEGIN
    SELECT * FROM MST_USER ORDER BY USER_CD;
END //

DELIMITER ;

-- 基本情報DB: ログインユーザー (UdtMstUserInf の行)
CREATE TABLE MST_USER (
    USER_NM VARCHAR(255),
    USER_NO INT,
    PRIMARY KEY (USER_NO)
);

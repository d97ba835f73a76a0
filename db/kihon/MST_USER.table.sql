-- 基本情報DB: ユーザーマスタ (UdtMstUserInf)
CREATE TABLE MST_USER (
    USER_CD INT,
    USER_NM VARCHAR(255)
);

-- 基本情報DB: 物件へのアクセス履歴 (K-Collection UdtAccessLog)
CREATE TABLE ACCESS_LOG (
    KAISHA_ID VARCHAR(255),
    BUKEN_NO INT,
    USER_NM VARCHAR(255),
    ACCESS_DT DATETIME
);

-- 物件DB: K-Collection UdtKamokuKaiShukeiInf
CREATE TABLE KAMOKU_KAI_SHUKEI (
    KAMOKU_CD INT,
    KAI_CD VARCHAR(255)
);

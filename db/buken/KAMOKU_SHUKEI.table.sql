-- 物件DB: K-Collection UdtKamokuShukeiInf
CREATE TABLE KAMOKU_SHUKEI (
    KAMOKU_CD INT
);

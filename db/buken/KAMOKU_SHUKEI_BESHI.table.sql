-- 物件DB: K-Collection UdtKamokuShukeiBeshi
CREATE TABLE KAMOKU_SHUKEI_BESHI (
    KAMOKU_CD INT
);

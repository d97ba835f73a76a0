-- 物件DB: K-Collection UdtShiageHaitaSeigyo
CREATE TABLE SHIAGE_HAITA_SEIGYO (
    BUI_CD_KBN INT,
    USER_NM VARCHAR(255)
);

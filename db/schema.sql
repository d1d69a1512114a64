CREATE TABLE IF NOT EXISTS BankProductMapping (
  sBankCode VARCHAR(50) NOT NULL,
  sProductId VARCHAR(50) NOT NULL,
  sATOMRequestHASHKey VARCHAR(100) NOT NULL,
  PRIMARY KEY (sBankCode, sProductId)
);

CREATE OR REPLACE PROCEDURE stp_GetBankProductMappingDetails(IN pBankCode VARCHAR(50), IN pProductId VARCHAR(50), IN pMerchantId VARCHAR(50))
  SELECT * FROM BankProductMapping WHERE sBankCode = pBankCode AND sProductId = pProductId;

update T_TsXx set MsgPubType='1';
